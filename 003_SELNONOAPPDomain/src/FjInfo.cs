/*
 * Holds a record keyed by TaskID and WorkID with string fields Fjmc, Wjm, Wjlx and Xtwjm, a Degree
 * number, creator id and name, a string CreateTime and an FtpName; it only carries data.
 */
namespace SELNONO.APP.Domain
{
    public class FjInfo
    {
        public int TaskID { get; set; }
        public int WorkID { get; set; }
        public string Fjmc { get; set; }
        public string Wjm { get; set; }
        public string Wjlx { get; set; }
        public string Xtwjm { get; set; }
        public int Degree { get; set; }
        public int CreaterID { get; set; }
        public string Creater { get; set; }
        public string CreateTime { get; set; }
        public string FtpName { get; set; }
    }
}
