namespace ApiModel
{
    /// <summary>
    /// 门店及门店钥匙箱
    /// </summary>
    public class MendianDAL
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public int Mdid { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string Mdname { get; set; }

        /// <summary>
        /// 钥匙箱位置
        /// </summary>
        public int iPoint { get; set; }

        /// <summary>
        /// 房源ID
        /// </summary>
        public int houseid { get; set; }

        /// <summary>
        /// 钥匙编号
        /// </summary>
        public string keyno { get; set; }
    }
}
