/*
 * Holds plain property-bag records for process details, payment rows, history entries, path steps
 * and attachments; none of the types has logic, constructors or validation. ProcessDetailModel is
 * the wide record, while SKDetail, ProcessJL, ProcessPath and FJInfo carry narrower rows beside
 * it, several sharing member names such as ProceName, EmplName, RecptNO and Amount. Almost every
 * value is a string, including amounts, dates, areas and ratios, so callers parse before doing
 * arithmetic or ordering. Integer members read 0 and string or list members read null when nothing
 * sets them.
 */
using System.Collections.Generic;

namespace SELNONO.APP.Domain
{
    /// <summary>
    /// One flat class carries fields for many kinds of record at once; a given use fills only some
    /// members and leaves the rest at their defaults, so a reader must not assume a member is set
    /// just because the type declares it.
    /// </summary>
    public class ProcessDetailModel
    {

        /// <summary>
        /// An int, so it reads 0 both when unset and when set to 0; the two cases can't be told
        /// apart from this property alone.
        /// </summary>
        public int ZhiHui { get; set; }
        public string OperType { get; set; }
        public string dw { get; set; }
        public string RecptNO { get; set; }
        /// <summary>
        /// Money values such as TotalAmount and Amount are strings with no enforced format;
        /// "1500.00" and "1,500" both fit, so a caller summing them must parse each one and handle
        /// values that fail to parse.
        /// </summary>
        public string TotalAmount { get; set; }
        /// <summary>
        /// Date members here are strings too, so sorting them as text orders by characters rather
        /// than by time unless every writer uses one fixed layout.
        /// </summary>
        public string ReceDate { get; set; }
        public string Payee { get; set; }
        public string PayDate { get; set; }
        public string Explain { get; set; }
        public string DeptName { get; set; }
        public string CustoName { get; set; }
        public string CustoType { get; set; }
        public string ContNo { get; set; }
        public string Addr { get; set; }
        public string Amount { get; set; }
        public string CustomerNo { get; set; }
        public string HouseNo { get; set; }
        public string DutyName { get; set; }
        public string PositionName { get; set; }
        public string Lzyy { get; set; }
        public string LzType { get; set; }
        public string LzTime { get; set; }
        public string Lzsm { get; set; }
        public string blTime { get; set; }
        public string blr { get; set; }
        public string Gzjjr { get; set; }
        public string EmplName { get; set; }
        public string Sex { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// RzTime and the rztime declared further down are two separate properties because C# names
        /// are case-sensitive; setting one leaves the other untouched.
        /// </summary>
        public string RzTime { get; set; }
        public string EmplAcco { get; set; }
        public string Nation { get; set; }
        public int EmplID { get; set; }
        public string Education { get; set; }
        public string hyjysm { get; set; }
        public string hyjy { get; set; }
        public string Tel { get; set; }
        public string QQ { get; set; }
        public string IDCard { get; set; }
        public string Brith { get; set; }
        public string Dgtime { get; set; }

        public string HjAddr { get; set; }
        public string jg { get; set; }
        public string JjContacts { get; set; }
        public string jjrtel { get; set; }
        public string jjrrelation { get; set; }
        public string byxx { get; set; }
        public string Zy { get; set; }
        public string Email { get; set; }
        public string gzjl { get; set; }
        /// <summary>
        /// bz and the Bz declared further down also differ only in case and hold separate values.
        /// </summary>
        public string bz { get; set; }
        public string Rsqd { get; set; }
        public string TjrName { get; set; }
        public string SfName { get; set; }
        public string rztime { get; set; }
        public string Dabh { get; set; }
        public string Shbx { get; set; }
        public string Zlqf { get; set; }
        public string Remark { get; set; }
        public string TransferDate { get; set; }
        public string OwnerName { get; set; }
        public string Creater { get; set; }
        public string CreateTime { get; set; }
        public string Kxly { get; set; }
        public string YwNO { get; set; }
        public string Paymode { get; set; }
        public string RequDate { get; set; }
        public string Bank { get; set; }
        public string BankAccount { get; set; }
        public string Payer { get; set; }
        public string PayAccount { get; set; }
        public string Fjlsm { get; set; }
        public string BuildName { get; set; }
        public string BuiltArea { get; set; }
        public string Househx { get; set; }
        public string zxqk { get; set; }
        public string BuildAge { get; set; }
        public string LandType { get; set; }
        public string DealPrice { get; set; }
        /// <summary>
        /// Dkje is a string but Dknx is an int, so the pair needs different handling: Dkje must be
        /// parsed, while Dknx is used directly and reads 0 when unset.
        /// </summary>
        public string Dkje { get; set; }
        public int Dknx { get; set; }
        public string CustoCard { get; set; }
        public string Hyzk { get; set; }
        public string HouseNum { get; set; }
        public string Wbyy { get; set; }
        public string CompName { get; set; }
        public string Wydz { get; set; }
        public string PkDate { get; set; }
        /// <summary>
        /// DQDeptName and the DqDeptName declared with DqDeptID further down differ only in case
        /// and are separate properties.
        /// </summary>
        public string DQDeptName { get; set; }
        public string DealDate { get; set; }
        public string Contractor { get; set; }
        public string TradeType { get; set; }
        public string DeptName1 { get; set; }
        public string DeptName2 { get; set; }
        public string DeptName3 { get; set; }
        public string DistrictName { get; set; }
        public string AreaName { get; set; }
        public string OwnerSource { get; set; }
        /// <summary>
        /// Owner contacts are split over numbered members; OwnerTel3 to OwnerTel5 have no matching
        /// name members, so names and phones pair up only for 1 and 2.
        /// </summary>
        public string OwnerName1 { get; set; }
        public string OwnerTel1 { get; set; }
        public string OwnerName2 { get; set; }
        public string OwnerTel2 { get; set; }
        public string OwnerTel3 { get; set; }
        public string OwnerTel4 { get; set; }
        public string OwnerTel5 { get; set; }
        public string OwnerCard { get; set; }
        public string OwnerAddr { get; set; }
        public string CustoSource { get; set; }
        public string Cyj { get; set; }
        public string CustoName1 { get; set; }
        public string CustoTel1 { get; set; }
        public string CustoName2 { get; set; }
        public string CustoTel2 { get; set; }
        public string CustoAddr { get; set; }
        public string HouseUse { get; set; }
        public string HouseStru { get; set; }
        /// <summary>
        /// Lcname and TotalFloor are ints, so they compare directly; Lcname 5 against TotalFloor 18
        /// needs no parsing, but an unset pair reads 0 and 0.
        /// </summary>
        public int Lcname { get; set; }
        public int TotalFloor { get; set; }
        public string InnerArea { get; set; }
        public string Price { get; set; }
        public string CustoPrice { get; set; }
        public string AServiceFee { get; set; }
        public string BServiceFee { get; set; }
        public string MortgFee { get; set; }
        public string AssessFee { get; set; }
        public string WarrantFee { get; set; }
        public string OtherFee { get; set; }
        public string ContainTax { get; set; }
        public string PayType { get; set; }
        public string TransferMode { get; set; }
        public string WarrantRec { get; set; }
        public string Statu { get; set; }
        public string AddNote { get; set; }
        public string Qzlsm { get; set; }
        public string ShjbrName { get; set; }
        public string Ndjx { get; set; }
        public string Wdz { get; set; }
        public string Jlzt { get; set; }
        public string Yjfpsm { get; set; }
        public string Ddsybz { get; set; }
        public string Sqlx { get; set; }
        public string Sqzt { get; set; }
        public string Sqsm { get; set; }
        public string Cjlx { get; set; }
        public string Cjrq { get; set; }
        public string Yzxm { get; set; }
        public string Yzsfzhm { get; set; }
        public string Yzdh { get; set; }
        public string Yzzz { get; set; }
        public string Khxm { get; set; }
        public string Khsfzhm { get; set; }
        public string Khdh { get; set; }
        public string Khzz { get; set; }
        /// <summary>
        /// These members come in pairs ending in 1 and 2, from Zjfwf1/Zjfwf2 through Qt1/Qt2; the
        /// class keeps no link between the halves, so each must be written on its own.
        /// </summary>
        public string Zjfwf1 { get; set; }
        public string Zjfwf2 { get; set; }
        public string Ajfwf1 { get; set; }
        public string Ajfwf2 { get; set; }
        public string Qzdbf1 { get; set; }
        public string Qzdbf2 { get; set; }
        public string Pgf1 { get; set; }
        public string Pgf2 { get; set; }
        public string Qt1 { get; set; }
        public string Qt2 { get; set; }
        public string Cjjg { get; set; }
        public string Sfkje { get; set; }
        public string SfkZfsj { get; set; }
        public string Jkrxm { get; set; }
        public string Ajyh { get; set; }
        public string Ajzy { get; set; }
        public string Sp { get; set; }
        public string Tqhdje { get; set; }
        public string Gzrxm1 { get; set; }
        public string Gzrxm2 { get; set; }
        /// <summary>
        /// Values here sit beside a matching Zfsj member (Zjf with ZjfZfsj, Ajf with AjfZfsj, and
        /// likewise for Qzf, Dssf, Dj and Dzf); both are strings and nothing checks that one is set
        /// when the other is.
        /// </summary>
        public string Zjf { get; set; }
        public string ZjfZfsj { get; set; }
        public string Ajf { get; set; }
        public string AjfZfsj { get; set; }
        public string Qzf { get; set; }
        public string QzfZfsj { get; set; }
        public string Dssf { get; set; }
        public string DssfZfsj { get; set; }
        public string Qtsrmc { get; set; }
        public string Qtsrje { get; set; }
        public string QtsrZfsj { get; set; }
        public string Bz { get; set; }
        public string Bcqkje { get; set; }
        public string Ljqkje { get; set; }
        public string Dj { get; set; }
        public string DjZfsj { get; set; }
        public string Sfkwz { get; set; }
        public string Fkdkje { get; set; }
        public string Qtkx { get; set; }
        public string Ajdkje { get; set; }
        public string Njwj { get; set; }
        public string Ajfzr { get; set; }
        public string Dzf { get; set; }
        public string DzfZfsj { get; set; }
        public string Dzjd { get; set; }
        public string Mfxm { get; set; }
        public string SoleSaleNO { get; set; }
        public string PaySole { get; set; }
        /// <summary>
        /// The In and Out groups largely mirror each other (InSyDeptName with OutSyDeptName,
        /// InEmplName with OutEmplName) and hold department names without IDs; InPrice and
        /// InQyEmplName have no Out counterpart.
        /// </summary>
        public string InDate { get; set; }
        public string StartDate { get; set; }
        public string StageDate1 { get; set; }
        public string StageDate2 { get; set; }
        public string EndDate { get; set; }
        public string Lpmc { get; set; }
        public string InPrice { get; set; }
        public string InSyDeptName { get; set; }
        public string InZqDeptName { get; set; }
        public string InDqDeptName { get; set; }
        public string InQyDeptName { get; set; }
        public string InDzDeptName { get; set; }
        public string InQyEmplName { get; set; }
        public string InEmplName { get; set; }
        public string ZfCyj { get; set; }
        public string ZfDate { get; set; }
        public string ShDate { get; set; }
        public string FjDate { get; set; }
        public string OutDate { get; set; }
        public string OutSyDeptName { get; set; }
        public string OutZqDeptName { get; set; }
        public string OutDqDeptName { get; set; }
        public string OutQyDeptName { get; set; }
        public string OutDzDeptName { get; set; }
        public string OutEmplName { get; set; }
        public string Zff { get; set; }
        public string PayeeAccount { get; set; }

        public string PayeeMode { get; set; }
        public string Chwy { get; set; }
        public string DZHT { get; set; }
        public string DRBH { get; set; }
        /// <summary>
        /// CKZH has no initializer, so it is null on a new instance; calling Add before assigning a
        /// list throws NullReferenceException, and readers should check for null before iterating.
        /// </summary>
        public List<string> CKZH { get; set; }
        public string KHYG { get; set; }

        /// <summary>
        /// Kind is an int here but a string in ServiceModel, so values moved between the two need
        /// conversion.
        /// </summary>
        public int Kind { get; set; }
        public string Rgrq { get; set; }
        public string Cjbh { get; set; }
        public string Wjrq { get; set; }
        public string Wjdd { get; set; }
        public string Ghrq { get; set; }
        public string Sqsy { get; set; }
        public string Gznr { get; set; }
        public string Cjj { get; set; }
        public string telhide { get; set; }

        /// <summary>
        /// From here IDs sit beside names (ZqDeptID with ZqDeptName, DqDeptID with DqDeptName,
        /// QyDeptID with QyDeptName, MdDeptID with MdDeptName); nothing keeps a pair in step, so
        /// changing an ID without its name leaves them disagreeing.
        /// </summary>
        public int QjsqID { get; set; }
        public int DeptID { get; set; }
        public int ZqDeptID { get; set; }
        public string ZqDeptName { get; set; }
        public int DqDeptID { get; set; }
        public string DqDeptName { get; set; }
        public int QyDeptID { get; set; }
        public string QyDeptName { get; set; }
        public int MdDeptID { get; set; }
        public string MdDeptName { get; set; }
        public string Qjlb { get; set; }
        /// <summary>
        /// Start and end values are split into separate string pairs (Qjqsrq with Qjqssj, Qjjsrq
        /// with Qjjssj, Sjjsrq with Sjjssj); a caller building one point in time joins each pair
        /// before parsing.
        /// </summary>
        public string Qjqsrq { get; set; }
        public string Qjqssj { get; set; }
        public string Qjjsrq { get; set; }
        public string Qjjssj { get; set; }
        /// <summary>
        /// Qjts and Sjts are strings, so their difference needs both parsed first; "3" and "2.5"
        /// give 0.5 only after conversion.
        /// </summary>
        public string Qjts { get; set; }
        public string Qjsy { get; set; }
        public string Sjjsrq { get; set; }
        public string Sjjssj { get; set; }
        public string Sjts { get; set; }
        public string Xjsj { get; set; }
        public string SpTime { get; set; }
        public string TjspTime { get; set; }
        public string Spyj { get; set; }
        public string Spjg { get; set; }
        public string XjrName { get; set; }



        /// <summary>
        /// ProcePathID and SprID are int keys reading 0 when unset, each with a name string beside
        /// it (ProceName, SprName).
        /// </summary>
        public int ProcePathID { get; set; }
        public string ProceName { get; set; }
        public string ProcessStatu { get; set; }
        public int SprID { get; set; }
        public string SprName { get; set; }

        public int WcbbID { get; set; }
        public string Bbrq { get; set; }
        public string Bbsj { get; set; }
        public string Bbdd { get; set; }
        public string Bbsy { get; set; }
    }


    /// <summary>
    /// A flat row holding strings for amounts, dates and ratios, plus int members DueID, RowNum,
    /// PaymentID, RecptBID and Dknx; two Amount values "200" and "300.5" total 500.5 only after
    /// each is parsed.
    /// </summary>
    public class SKDetail
    {
        public string Amount { get; set; }
        public string Remark { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Fjlje { get; set; }
        public string Cost { get; set; }
        public string CustoName { get; set; }
        public string CustoType { get; set; }
        public string TargVal { get; set; }
        public string Corpus { get; set; }
        public string Reward { get; set; }
        public string DeptName { get; set; }
        public string EmplName { get; set; }
        public int DueID { get; set; }
        public string DueDate { get; set; }
        public string CheckDate { get; set; }
        public string RecptNO { get; set; }
        public string ReceDate { get; set; }
        public string ConfirmDate { get; set; }
        public string Creater { get; set; }
        public string QKRQ { get; set; }
        public string Payer { get; set; }
        public string PayDate { get; set; }
        /// <summary>
        /// EmplName1 to EmplName5 are fixed slots, so at most five names fit in one row; unused
        /// slots stay null, and DistrRatio, DistrSum and DistrCount are strings with no link to how
        /// many slots are filled.
        /// </summary>
        public string EmplName1 { get; set; }
        public string EmplName2 { get; set; }
        public string EmplName3 { get; set; }
        public string EmplName4 { get; set; }
        public string EmplName5 { get; set; }
        public string DistrRatio { get; set; }
        public string DistrSum { get; set; }
        public string DistrCount { get; set; }
        public string Explain { get; set; }
        public string RelayName { get; set; }
        public string RelayDate { get; set; }
        public string RelayRatio { get; set; }
        public int RowNum { get; set; }
        public string Content { get; set; }
        public int PaymentID { get; set; }
        public string Zq { get; set; }
        public string Bm { get; set; }
        public string Zy { get; set; }
        public string VExplain { get; set; }
        public string UseAmount { get; set; }
        public string Verify { get; set; }
        public string VerifyTime { get; set; }
        public int RecptBID { get; set; }
        public string Ajbh { get; set; }
        public string Jkrmc { get; set; }
        public string Ajyh { get; set; }
        public string Wydz { get; set; }
        public string Dkje { get; set; }
        public int Dknx { get; set; }
    }


    /// <summary>
    /// One history entry as five strings; ProceDate is text, so ordering entries by time needs
    /// parsing unless every value uses the same layout.
    /// </summary>
    public class ProcessJL
    {
        public string ProceDate { get; set; }
        public string ProceOpini { get; set; }
        public string ProceResult { get; set; }
        public string EmplName { get; set; }
        public string ProceName { get; set; }
    }

    /// <summary>
    /// Shares ProceName, ProceResult and EmplName with ProcessJL but lacks ProceDate and
    /// ProceOpini, so copying a ProcessJL into this type drops those two values.
    /// </summary>
    public class ProcessPath
    {
        public string ProceName { get; set; }
        public string ProceResult { get; set; }
        public string EmplName { get; set; }
    }

    /// <summary>
    /// Three strings with no key of their own; the caller keeps track of which record an instance
    /// belongs to.
    /// </summary>
    public class FJInfo
    {
        public string Fjmc { get; set; }
        public string Xtwjm { get; set; }
        public string Bbxx { get; set; }
    }
}
