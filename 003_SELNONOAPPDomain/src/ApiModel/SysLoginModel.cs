namespace ApiModel
{
    /// <summary>
    /// 城市与数据库
    /// </summary>
    public class SysLoginModel
    {
        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 数据库名
        /// </summary>
        public string DBName { get; set; }

        /// <summary>
        /// 接口域名
        /// </summary>
        public string ApiDomain { get; set; }

        /// <summary>
        /// 本地路径
        /// </summary>
        public string LocalPath { get; set; }

        /// <summary>
        /// 虚拟路径
        /// </summary>
        public string VirtualPath { get; set; }
    }
}
