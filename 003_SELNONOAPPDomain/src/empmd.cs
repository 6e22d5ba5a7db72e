/*
 * Holds an int EmplID with mdDeptID, mdDeptName and md beside it.
 */
namespace SELNONO.APP.Domain
{
   public class empmd
    {
       public int EmplID { get; set; }
       public int mdDeptID { get; set; }
       public string mdDeptName { get; set; }
       public string md { get; set; }
    }
}
