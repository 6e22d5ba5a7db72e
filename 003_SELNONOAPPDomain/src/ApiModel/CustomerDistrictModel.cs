namespace ApiModel
{
    /// <summary>
    /// 客源商圈
    /// </summary>
    public class CustomerDistrictModel
    {
        /// <summary>
        /// 商圈ID
        /// </summary>
        public int DistrictID { get; set; }

        /// <summary>
        /// 商圈名称
        /// </summary>
        public string DistrictName { get; set; }
    }
}
