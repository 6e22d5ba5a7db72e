/*
 * Defines three contact-directory shapes. The first is a detail row mixing department and employee
 * fields, the second holds an employee's contact strings, and the third is a department id-name
 * pair. They share no state or behaviour, and each is filled and read on its own.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 通讯录员工详情
    /// </summary>
    public class ContactDetailModel
    {
        public string DeptName { get; set; }
        public string DeptTel { get; set; }
        public string DeptAddr { get; set; }
        public string EmplName { get; set; }
        public string DutyName { get; set; }
        public string EmplTel { get; set; }
        /// <summary>
        /// Sonnum and EmplID are ints, so a row without a value reads as 0.
        /// </summary>
        public int Sonnum { get; set; }
        public int EmplID { get; set; }
    }

    /// <summary>
    /// 员工联系方式
    /// </summary>
    public class ContactEmployeeModel
    {
        public string QQ { get; set; }
        public string Phone { get; set; }
        public string EmplName { get; set; }

    }

    /// <summary>
    /// 部门信息
    /// </summary>
    public class ContactDepartmentModel
    {
        public int DeptID { get; set; }
        public string DeptName { get; set; }
    }
}
