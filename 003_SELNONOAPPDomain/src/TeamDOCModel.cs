/*
 * Like SelfDOCModel, but with an int DOCID, DeptName and EmplName added, and without the
 * CreateTime that goes with UGC.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 团队档案
    /// </summary>
    public class TeamDOCModel
    {
        public int DOCID { get; set; }
        public string UGC { get; set; }
        public string YEmplName { get; set; }
        public string Yelp { get; set; }
        public string DeptName { get; set; }
        public string YCeateTime { get; set; }
        public string EmplName { get; set; }
    }
}
