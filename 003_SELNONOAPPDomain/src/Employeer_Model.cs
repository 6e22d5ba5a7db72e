/*
 * Employee row with int department and employee ids plus name and duty text.
 */
namespace SELNONO.APP.Domain
{
    public class Employeer_Model
    {
        public int DeptID { get; set; }
        public int EmplID { get; set; }
        public string EmplName { get; set; }
        public string DutyName { get; set; }

    }
}
