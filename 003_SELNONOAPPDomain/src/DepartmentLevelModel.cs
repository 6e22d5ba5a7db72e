/*
 * Two department shapes: an id-name pair for search results, and the same pair plus an int Sonnum.
 * Neither holds logic.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 部门查询返回信息
    /// </summary>
    public class DepartmentSearchModel
    {
        public int DeptID { get; set; }
        public string DeptName { get; set; }
    }

    /// <summary>
    /// 部门分等级
    /// </summary>
    public class DepartmentLevelModel
    {
        public int DeptID { get; set; }
        public string DeptName { get; set; }
        public int Sonnum { get; set; }
    }
}
