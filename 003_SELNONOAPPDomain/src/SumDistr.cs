/*
 * Declares four ranking and total record shapes with no logic. Shared members change type between
 * them: DeptLevel is object, string or int, and jjzlhtz, zhyj and rjyj are strings in
 * SumDistrModel but object in the others, so copying values across types needs conversion.
 * rowNumber is a long kept beside a string ranking.
 */
namespace SELNONO.APP.Domain
{
    public class SumDistrModel
    {
        public string DistrSum { get; set; }
        public long rowNumber { get; set; }
        public int sumNum {get;set;}
        public string ZQMC { get; set; }
        public string QYMC { get; set; }
        public string jjzlhtz { get; set; }
        public string zhyj { get; set; }
        public string rjyj { get; set; }
        public object DeptLevel { get; set; }
        public string ranking { get; set; }

    }

    public class ShopAverageModel
    {
        public string DistrSum { get; set; }
        public long rowNumber { get; set; }
        public int sumNum { get; set; }
        public object jjzlhtz { get; set; }
        public object zhyj { get; set; }
        public object rjyj { get; set; }
        public object djyj { get; set; }
        public string DeptLevel { get; set; }
        public string ranking { get; set; }
    }

    public  class DistrDetailModel
    {
        public string DistrSum { get; set; }
        public string ContNo { get; set; }
        public string TradeType { get; set; }
        public string BuildName { get; set; }
        public string dyname { get; set; }
        public string fhname { get; set; }
    }

    public class DetailSumDistrModel
    {
        public string DistrSum { get; set; }
        public long rowNumber { get; set; }
        /// <summary>
        /// Three row number and ranking pairs sit here, rowNumber with ranking, rrowNumber with
        /// rranking, drowNumber with dranking; nothing keeps a number and its text in agreement.
        /// </summary>
        public long rrowNumber { get; set; }
        public long drowNumber { get; set; }
        public string ranking { get; set; }
        public string rranking { get; set; }
        public string dranking { get; set; }
        public int sumNum { get; set; }
        public int DeptLevel { get; set; }
        public int ZQID { get; set; }
        public object ZQMC { get; set; }
        public int QYID { get; set; }
        public string QYMC { get; set; }
        public object jjzlhtz { get; set; }
        public object zhyj { get; set; }
        public object rjyj { get; set; }
        public object djyj { get; set; }
    }

}
