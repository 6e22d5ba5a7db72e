/*
 * Defines a score entry, a fixed shared list of three score entries, and three Service record
 * types carrying IDs, names, phones and process text as plain properties. The list lives in a
 * static field, so one copy serves the whole program.
 */
using System.Collections.Generic;

namespace SELNONO.APP.Domain
{
    public class Score
    {
        /// <summary>
        /// 分数
        /// </summary>
        public int  fs { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string  name { get; set; }

    }


    public class ScoreType
    {
        /// <summary>
        /// The constructor does nothing; the list is reached through the type, not through an
        /// instance.
        /// </summary>
        public ScoreType() { 
        
        }
        /// <summary>
        /// Initialized once when ScoreType is first used and ordered from fs 2 down to 0; the list
        /// and its Score items are mutable, so a caller that changes them changes them for every
        /// other caller.
        /// </summary>
        public static List<Score> list=new List<Score>()
        {
            new Score
            {
                fs=2,
                name="非常满意"
            },
            new Score
            {
                fs=1,
                name="一般"
            },
            new Score
            {
                fs=0,
                name="不满意"
            }
        
        };
    }

    public class ServiceModel
    {

        public string RecptNO { get; set; }
        public int ID { get; set; }
        public string ContNo { get; set; }
        public string ProceResult { get; set; }
        public string BuildName { get; set; }
        public string dyname { get; set; }
        public string fhname { get; set; }
        public string CustomerName { get; set; }
        public string CustomerTel1 { get; set; }
        public string ProceName { get; set; }
        public string orderTime { get; set; }
        public string Kind { get; set; }
        public string ProceOpini { get; set; }

    }
    public class ServiceDetailModel
    {
        public string RecptNO { get; set; }
        public string ContNo { get; set; }
        public string OwnerName { get; set; }
        public string OwnerTel1 { get; set; }
        public string CustomerName { get; set; }
        public string CustomerTel1 { get; set; }
    }
    public class ServiceProcessModel
    {
        public string ProceOpini { get; set; }
        public string ProceResult { get; set; }
        public string ProceDate { get; set; }
        public string ProceName { get; set; }
        public string EmplName { get; set; }
        public string Phone { get; set; }
    }
}
