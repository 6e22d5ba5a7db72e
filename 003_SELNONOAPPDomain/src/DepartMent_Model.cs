/*
 * Flat department row. Its int ids and EmplNum read 0 when unset, and DeptTree, DeptLevel and
 * DeptType are stored as plain strings.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 组员通用model
    /// </summary>
    public class DepartMent_Model
    {
        public int DeptID { get; set; }
        public string DeptName { get; set; }
        public int ParentID { get; set; }
        public string DeptTree { get; set; }
        public string DeptLevel { get; set; }
        public string DeptType { get; set; }
        public int EmplNum { get; set; }
    }
}
