namespace ApiModel
{
    /// <summary>
    /// 摸盘记录（也由存储过程 JApi_MPproc_ListB 填充）
    /// </summary>
    public class MPproc_ListModel
    {
        /// <summary>
        /// 摸盘时间
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// 记录ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 楼盘名称
        /// </summary>
        public string LoupanName { get; set; }

        /// <summary>
        /// 户型
        /// </summary>
        public string Huxing { get; set; }

        /// <summary>
        /// 栋座
        /// </summary>
        public string Dongzuo { get; set; }

        /// <summary>
        /// 单元
        /// </summary>
        public string Danyuan { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string Fanghao { get; set; }

        /// <summary>
        /// 建面
        /// </summary>
        public string Jianmian { get; set; }

        /// <summary>
        /// 套内
        /// </summary>
        public string Taonei { get; set; }

        /// <summary>
        /// 报价
        /// </summary>
        public string Baojia { get; set; }

        /// <summary>
        /// 对错
        /// </summary>
        public int Duicuo { get; set; }

        /// <summary>
        /// 底价
        /// </summary>
        public string Dijia { get; set; }

        /// <summary>
        /// 正确情况
        /// </summary>
        public string Zhengque { get; set; }

        public string TaoneiD { get; set; }

        public string JianmianD { get; set; }
    }
}
