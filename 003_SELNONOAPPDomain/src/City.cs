/*
 * Holds the dataSource, uid, pwd and database strings for one connection, labelled by CityName;
 * nothing here assembles or checks them.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 多数据库连接配置
    /// </summary>
    public class City
    {
        public string dataSource { get; set; }
        public string uid { get; set; }
        public string pwd { get; set; }
        public string database { get; set; }
        public string CityName { get; set; }
    }
}
