namespace ApiModel
{
    /// <summary>
    /// 添加巡店图片的结果
    /// </summary>
    public class ReturnPicAdd
    {
        /// <summary>
        /// 图片记录ID
        /// </summary>
        public int ReturnPicAddId { get; set; }
    }
}
