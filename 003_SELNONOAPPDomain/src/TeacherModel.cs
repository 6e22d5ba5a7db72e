/*
 * Holds an ID with five name strings EName1 to EName5, five integer fields f1 to f5, fenshu,
 * BeforeScore and a string EndTime. Nothing here keeps fenshu consistent with f1 to f5.
 */
namespace SELNONO.APP.Domain
{
    public class TeacherModel
    {
        public int ID { get; set; }

        public string EName1 { get; set; }

        public string EName2 { get; set; }

        public string EName3 { get; set; }

        public string EName4 { get; set; }

        public string EName5 { get; set; }

        public string EndTime { get; set; }

        public int fenshu { get; set; }

        public int f1 { get; set; }

        public int f2 { get; set; }

        public int f3 { get; set; }

        public int f4 { get; set; }

        public int f5 { get; set; }

        public int BeforeScore { get; set; }
    }
}
