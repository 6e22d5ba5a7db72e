/*
 * Id-name pair for a search result; EmplID reads 0 when unset.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 通讯录组内搜索返回model
    /// </summary>
    public class EmployeeSearchModel
    {
        public int EmplID { get; set; }
        public string EmplName { get; set; }
    }
}
