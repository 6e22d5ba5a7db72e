/*
 * Start and end time as strings; nothing checks their order or format.
 */
namespace SELNONO.APP.Domain
{
    public class HY_ApplyTime
    {
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }
}
