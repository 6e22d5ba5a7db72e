namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 店方等级
    /// </summary>
    public class Dfdjcq_Modle
    {
       /// <summary>
       /// The five int IDs default to 0 when unset, and every date and status here stays as
       /// unchecked text.
       /// </summary>
       public int PdID { get; set; }
       public string Djmc { get; set; }
       public string Zdmc { get; set; }
       public int Djid { get; set; }
       public string DjName { get; set; }
       public string Yj { get; set; }
       public int DzID { get; set; }
       public string DzName { get; set; }
       public string Ldrq { get; set; }
       public string Rdrq { get; set; }
       public string Zt { get; set; }
       public int DfdjBID { get; set; }
       public int DfdjID { get; set; }
    }
}
