/*
 * Five strings and no id: UGC with CreateTime, and Yelp with YEmplName and YCeateTime.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 个人档案
    /// </summary>
    public class SelfDOCModel
    {
        public string UGC { get; set; }
        public string CreateTime { get; set; }
        public string Yelp { get; set; }
        public string YEmplName { get; set; }
        public string YCeateTime { get; set; }
    }
}
