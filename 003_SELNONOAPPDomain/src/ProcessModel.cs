/*
 * Holds one row with a Kind int, task, employee and sender names, SendInfo, a string SendTime,
 * WorkID, ProceNewsID and an urlLink string.
 */
namespace SELNONO.APP.Domain
{
    public class ProcessModel
    {
        public int Kind { get; set; }

        public string TaskName { get; set; }

        public string EmplName { get; set; }

        public string SendName { get; set; }

        public string SendInfo { get; set; }

        public string SendTime { get; set; }

        public int WorkID { get; set; }

        public int ProceNewsID { get; set; }

        public string urlLink { get; set; }
    }
}
