/*
 * Five strings about one employee: EmplAcco, EmplName, DeptName, IDCard and PositionName. None of
 * them is checked here.
 */
namespace SELNONO.APP.Domain
{
     /// <summary>
    /// 找回密码接口——获取验证码
    /// </summary>
    public class EmployeePwd
    {
        public string EmplAcco { get; set; }
        public string EmplName { get; set; }
        public string DeptName { get; set; }
        public string IDCard { get; set; }
        public string PositionName { get; set; }
    }
}
