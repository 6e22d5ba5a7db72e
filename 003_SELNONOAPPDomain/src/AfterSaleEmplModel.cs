/*
 * Holds one phone and one employee name as plain settable strings, with no checks.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 通讯录售后话务专员列表
    /// </summary>
    public class AfterSaleEmplModel
    {
        public string Phone { get; set; }
        public string EmplName { get; set; }
    }
}
