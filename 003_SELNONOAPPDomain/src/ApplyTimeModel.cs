/*
 * Holds a category's id and name with start and end times, the times kept as unparsed strings.
 */
namespace SELNONO.APP.Domain
{
    public class ApplyTimeModel
    {
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string StartTime { get; set; }

        public string EndTime { get; set; }
    }
}
