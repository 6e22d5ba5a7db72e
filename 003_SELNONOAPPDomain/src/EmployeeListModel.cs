namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 组内员工查询返回字段
    /// Sex and Statu are free text, so no fixed set of values is enforced here.
    /// </summary>
    public class EmployeeListModel
    {
        public int EmplID { get; set; }
        public string EmplName { get; set; }
        public string Sex { get; set; }
        public string DeptName { get; set; }
        public string DutyName { get; set; }
        public string PositionName { get; set; }
        public string Statu { get; set; }
    }
}
