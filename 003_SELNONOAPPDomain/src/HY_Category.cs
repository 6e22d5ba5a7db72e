/*
 * Category row with int ids, Kind and TimeNum, plus several start and end times held as strings.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 会议和外出类别
    /// </summary>
    public class HY_Category
    {
        public int CategoryID { get; set; }

        public string CategoryName { get; set; }

        public int Kind { get; set; }

        public string CreateTime { get; set; }

        /// <summary>
        /// DfdjIsUse is a string, so this type does not fix its allowed values.
        /// </summary>
        public string DfdjIsUse { get; set; }

        public int EmplId { get; set; }
        public int ParentId { get; set; }
        public string CqStartTime { get; set; }
        public string CqEndTime { get; set; }
        public int TimeNum { get; set; }
        public string DfdjbmStartTime { get; set; }
        public string DfdjbmEndTime { get; set; }
    }
}
