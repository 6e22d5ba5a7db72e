namespace ApiModel
{
    /// <summary>
    /// 案件信息修改明细
    /// </summary>
    public class AjxxUpdateDetailModel
    {
        /// <summary>
        /// 修改项
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 修改前
        /// </summary>
        public string Oldstr { get; set; }

        /// <summary>
        /// 修改后
        /// </summary>
        public string Newstr { get; set; }
    }
}
