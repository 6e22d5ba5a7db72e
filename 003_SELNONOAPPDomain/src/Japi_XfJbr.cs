/*
 * Holds one employee row: BbID, five department id fields (ZqDeptID, DqDeptID, QyDeptID, MdDeptID,
 * DeptID), EmplID, EmplName and PositiID. Every id is an int that reads 0 when unset.
 */
namespace SELNONO.APP.Domain
{
    public class Japi_XfJbr
    {
        public int BbID { get; set; }

        public int ZqDeptID { get; set; }

        public int DqDeptID { get; set; }

        public int QyDeptID { get; set; }

        public int MdDeptID { get; set; }

        public int DeptID { get; set; }

        public int EmplID { get; set; }

        public string EmplName { get; set; }

        public int PositiID { get; set; }
    }
}
