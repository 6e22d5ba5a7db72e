/*
 * A plain task record: an int TaskID, which is 0 when unset, plus four string fields.
 */
namespace SELNONO.APP.Domain
{
    public class TaskType
    {
        public int TaskID { get; set; }

        public string TaskName { get; set; }

        public string TType { get; set; }

        public string Tbsm { get; set; }

        public string TaskFtp { get; set; }

    }
}
