/*
 * A plain record with three int fields (GJId, RwMode, kind), which default to 0, and nine string
 * fields. ToTime and CreateTime are kept as unvalidated text.
 */
namespace SELNONO.APP.Domain
{
    public class ZCGenjinRenwuModel
    {

        public int GJId { get; set; }

        public int RwMode { get; set; }

        public string Memo { get; set; }

        public string ToTime { get; set; }

        public string Creater { get; set; }

        public string CreateTime { get; set; }

        public string name { get; set; }

        public string s1 { get; set; }

        public string s2 { get; set; }

        public int kind { get; set; }

        public string dzname { get; set; }

        public string DealType { get; set; }
    }

}
