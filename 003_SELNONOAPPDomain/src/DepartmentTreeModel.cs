/*
 * One row mixing department and employee fields; DeptID, Sonnum and EmplID are ints, so an absent
 * value reads as 0.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 通讯录部门内成员树
    /// </summary>
    public class DepartmentTreeModel
    {
        public int DeptID { get; set; }
        public int Sonnum { get; set; }
        public string DeptName { get; set; }
        public string PositionName { get; set; }
        public string EmplName { get; set; }
        public int EmplID { get; set; }
    }
}
