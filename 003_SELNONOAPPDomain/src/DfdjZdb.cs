namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 店方登记组对表
    /// ZqDeptID, DzID and DeptID are ints, so an unset link reads as 0 rather than null.
    /// </summary>
    public class DfdjZdb
    {
        public int ZdID { get; set; }

        public int ZqDeptID { get; set; }

        public int DzID { get; set; }

        public string Zdmc { get; set; }

        public string Zt { get; set; }

        public int DeptID { get; set; }

        public int CreaterID { get; set; }

        public string Creater { get; set; }

        /// <summary>
        /// CreateTime is text, so ordering by it only works if every writer uses the same format.
        /// </summary>
        public string CreateTime { get; set; }
    }
}
