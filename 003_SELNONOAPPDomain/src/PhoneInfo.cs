/*
 * Holds a phone record for one employee: Calling_Display, Phone and Subid strings, EmplID,
 * EmpName, IDCard, DeptID, an IsUse int flag and a string CreateTime.
 */
namespace SELNONO.APP.Domain
{
    public class PhoneInfo
    {
        public string Calling_Display { get; set; }
        public string Phone { get; set; }
        public int EmplID { get; set; }
        public string EmpName { get; set; }
        public string IDCard { get; set; }
        public int DeptID { get; set; }
        public int IsUse { get; set; }
        public string CreateTime { get; set; }
        public string Subid { get; set; }
    }
}
