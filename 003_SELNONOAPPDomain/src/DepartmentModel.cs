/*
 * Department row where DeptID, Sonnum and ParentID are ints that read 0 when unset, while DeptTree
 * and DeptLevel are kept as text.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 通讯录部门页面返回部门信息
    /// </summary>
    public class DepartmentModel
    {
        public int DeptID { get; set; }
        public string DeptName { get; set; }
        public int Sonnum { get; set; }
        public int ParentID { get; set; }
        public string DeptTree { get; set; }
        public string DeptLevel { get; set; }
    }
}
