/*
 * Report row holding up to three customer name and phone pairs besides the main CustomerName and
 * CustomerTel.
 */
using System;

namespace SELNONO.APP.Domain
{
    public class NHReportModel
    {
        public String Company { get; set; }
        public int BuildID { get; set; }
        public String BuildName { get; set; }
        public String CusName1 { get; set; }
        public String CusName2 { get; set; }
        public String CusName3 { get; set; }
        public String CusTel1 { get; set; }
        public String CusTel2 { get; set; }
        public String CusTel3 { get; set; }
        public String CustomerName { get; set; }
        public String CustomerTel { get; set; }
        /// <summary>
        /// EmplID and DeptID are strings here, unlike BuildID and ZCID, which are ints.
        /// </summary>
        public String EmplID { get; set; }
        public String EmplName { get; set; }
        public String DeptID { get; set; }
        public String EmplTel { get; set; }
        public String DeptName { get; set; }
        /// <summary>
        /// CreateTime is text, so no date parsing happens on this type.
        /// </summary>
        public String CreateTime { get; set; }
        public int ZCID { get; set; }
        public String YjRemark { get; set; }
    }
}
