/*
 * Row of string fields, including SPR, SPJG, SPSJ, urlLink and CreateTime, with WorkID and
 * ApproveRecoID as the only ints, both defaulting to 0.
 */
using System;

namespace SELNONO.APP.Domain
{
    public class SPJLModel
    {
        public String SPR { get; set; }
        public String SPJG { get; set; }
        public String SPSJ { get; set; }
        public String Info { get; set; }
        public String TaskName { get; set; }
        public String Creater { get; set; }
        public String CreateTime { get; set; }
        public int WorkID { get; set; }
        public String urlLink { get; set; }
        public int ApproveRecoID { get; set; }
    }
}
