/*
 * Pairs a department id with its name, with no behaviour of its own.
 */
namespace SELNONO.APP.Domain
{
    public class CanApplyDept
    {
        public int DeptID { get; set; }

        public string DeptName { get; set; }
    }
}
