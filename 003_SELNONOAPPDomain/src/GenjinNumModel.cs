/*
 * Holds three follow-up counts as plain ints, each defaulting to 0 when unset.
 */
namespace SELNONO.APP.Domain
{
       /// <summary>
       /// 跟进次数返回对象
       /// </summary>
    public  class GenjinNumModel
    {
        public int SumNum { get; set; }

        public int TSNum { get; set; }

        public int XSNum { get; set; }
    }
    
}
