namespace ApiModel
{
    /// <summary>
    /// 按揭签件类别选项
    /// </summary>
    public class AjAddSigncategoryModel
    {
        /// <summary>
        /// 选项类别ID
        /// </summary>
        public int OptionID { get; set; }

        /// <summary>
        /// 选项ID
        /// </summary>
        public int OptionItemID { get; set; }

        /// <summary>
        /// 选项名称
        /// </summary>
        public string Item { get; set; }
    }
}
