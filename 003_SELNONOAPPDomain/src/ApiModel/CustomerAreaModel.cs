namespace ApiModel
{
    /// <summary>
    /// 客源片区
    /// </summary>
    public class CustomerAreaModel
    {
        /// <summary>
        /// 片区ID
        /// </summary>
        public int AreaID { get; set; }

        /// <summary>
        /// 片区名称
        /// </summary>
        public string AreaName { get; set; }
    }
}
