/*
 * An employee id with name and phone strings; the id defaults to 0.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 通讯录成员树员工信息
    /// </summary>
    public class EmployeeTreeModel
    {
        public int EmplID { get; set; }
        public string EmplName { get; set; }
        public string Phone { get; set; }
    }
}
