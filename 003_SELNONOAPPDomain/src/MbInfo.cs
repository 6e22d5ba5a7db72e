/*
 * Holds an MbID with MbName, PICName and an integer ShareCount.
 */
namespace SELNONO.APP.Domain
{
    public class MbInfo
    {
        public int MbID { get; set; }

        public string MbName { get; set; }

        public string PICName { get; set; }

        public int ShareCount { get; set; }
    }
}
