/*
 * Carries one listing's details as settable properties with no logic, validation or defaults
 * beyond the language's own. Members mix object, string and int types: object properties accept
 * any value, so readers have to check or convert the runtime type, strings read null and ints read
 * 0 when unset. Several fields form prefixed groups (SKUser, OwnerTel, tsgj_, xsgj_, fykc_), and
 * nothing in this type links or checks them against each other.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 房源详情实体 JP_GetHouse_Id
    /// </summary>
    public class FangDetail
    {
        /// <summary>
        /// 物业用途
        /// </summary>
        public string HouseUse { get; set; }

        public object HouseNo { get; set; }

        /// <summary>
        /// 转让类型
        /// </summary>
        public string DealType { get; set; }
        /// <summary>
        /// Statu through isDSP and most fields below are object-typed, so a boxed number, a string
        /// or null can all be stored; code that reads them must test or convert the type before
        /// use.
        /// </summary>
        public object Statu { get; set; }
        public object isSC { get; set; }
        public object isDSP { get; set; }
        public object HouseTitle { get; set; }
        public object Adreess1 { get; set; }
        public object DuptDate { get; set; }
        public object Saletotal { get; set; }
        public object zutotal { get; set; }
        public object RentPayType { get; set; }
        public object Rentyj { get; set; }
        public object Rentzdzq { get; set; }
        public object Housejd { get; set; }
        public object fang { get; set; }
        public object ting { get; set; }
        public object BuiltArea { get; set; }
        /// <summary>
        /// 内部面积
        /// </summary>
        public string InnerArea { get; set; }
        public object Housezx { get; set; }
        public object isKey { get; set; }
        public object keyDepart { get; set; }
        public object keyPhone { get; set; }
        public object lcname { get; set; }
        public object streettop { get; set; }
        public object EmplName1 { get; set; }
        public object EmpPhone { get; set; }
        public object HouseTZ { get; set; }
        public object Housecx { get; set; }
        public object Housebq { get; set; }
        public object PicMore { get; set; }
        public object isSk { get; set; }
        /// <summary>
        /// The SKUser group mixes types: the two id fields are int and read 0 when never set, while
        /// SKUserTime and SKUserOver are object and read null, so an absent value looks different
        /// from field to field.
        /// </summary>
        public int SKUserID { get; set; }
        public object SKUserTime { get; set; }
        public string SKUserName { get; set; }
        public int SKUserOverId { get; set; }
        public object SKUserOver { get; set; }
        /// <summary>
        /// 钥匙编号
        /// </summary>
        public string Housekf { get; set; }
        public object isCanSK { get; set; }
        /// <summary>
        /// OwnerTel1 to OwnerTel5 are five parallel slots, and nothing here says which are filled
        /// or in what order.
        /// </summary>
        public object OwnerName { get; set; }
        public object OwnerTel1 { get; set; }
        public object OwnerTel2 { get; set; }
        public object OwnerTel3 { get; set; }
        public object OwnerTel4 { get; set; }
        public object OwnerTel5 { get; set; }
        /// <summary>
        /// The tsgj_ and xsgj_ groups share the same suffixes (Empl, way, Date, Statu, Content,
        /// type, plus GjID, gjIDs and gjType further down), and each group's members are split
        /// between this block and the later one.
        /// </summary>
        public object tsgj_Empl { get; set; }
        public object tsgj_way { get; set; }
        public object tsgj_Date { get; set; }
        public object tsgj_Statu { get; set; }
        public object tsgj_Content { get; set; }
        public object tsgj_type { get; set; }
        public object xsgj_Empl { get; set; }
        public object xsgj_way { get; set; }
        public object xsgj_Date { get; set; }
        public object xsgj_Statu { get; set; }
        public object xsgj_Content { get; set; }
        public object xsgj_type { get; set; }
        /// <summary>
        /// Every fykc_ field is object-typed except fykc_wcsj, which is a string.
        /// </summary>
        public object fykc_skr { get; set; }
        public object fykc_sksj { get; set; }
        public object fykc_empl { get; set; }
        public object fykc_kcsj { get; set; }
        public string fykc_wcsj { get; set; }
        public object fykc_statu { get; set; }
        public object fykc_cg { get; set; }
        public object fykc_hx { get; set; }
        public object fykc_zx { get; set; }
        public object fykc_fg { get; set; }
        public object fykc_ydms { get; set; }
        public object fykc_qdms { get; set; }
        public object fykc_type { get; set; }
        public object HouseID { get; set; }
        /// <summary>
        /// 责任人信息
        /// </summary>
        public object DutyName { get; set; }
        public object tsgj_GjID { get; set; }
        public object xsgj_GjID { get; set; }
        public object fykc_ID { get; set; }
        public object HouseTSGJID { get; set; }
        public object isCanZP { get; set; }
        /// <summary>
        /// 具体地址
        /// </summary>
        public object Adreess2 { get; set; }
        /// <summary>
        /// xsgj_gjIDs and tsgj_gjIDs are int, unlike the object-typed xsgj_GjID and tsgj_GjID
        /// above, so they read 0 rather than null when nothing was assigned.
        /// </summary>
        public int xsgj_gjIDs { get; set; }
        public int tsgj_gjIDs { get; set; }
        public object tsgj_gjType { get; set; }
        public object xsgj_gjType { get; set; }
        /// <summary>
        /// isGGZH, isNew, isWt, huifang, IsHouseGjTop, TopStatu and seephone are int and default to
        /// 0, so an unset flag cannot be told apart from an explicit 0.
        /// </summary>
        public int isGGZH { get; set; }

        /// <summary>
        /// 1新增房源
        /// </summary>
        public int isNew { get; set; }

        /// <summary>
        /// 5 标记委托房源详情显示
        /// </summary>
        public int isWt { get; set; }

        /// <summary>
        /// videoid, videostatu and coverurl are plain strings with no format enforced here; null
        /// means they were not set.
        /// </summary>
        public string videoid { get; set; }
        public string videostatu { get; set; }
        public string coverurl { get; set; }

        /// <summary>
        /// 楼盘名
        /// </summary>
        public string BuildName { get; set; }

        /// <summary>
        /// 共享号码展示
        /// </summary>
        public string Calling_Display { get; set; }

        /// <summary>
        /// 分机号
        /// </summary>
        public string Subid { get; set; }

        public string Pvalue { get; set; }

        /// <summary>
        /// 短接放
        /// </summary>
        public string ddfhide { get; set; }

        public string ddfno { get; set; }
    
        public int huifang { get; set; }

        /// <summary>
        /// 是否置顶
        /// </summary>
        public int IsHouseGjTop { get; set; }

        /// <summary>
        /// 置顶流程状态
        /// </summary>
        public int TopStatu { get; set; }

        /// <summary>
        /// 置顶结束时间
        /// </summary>
        public string TopTime { get; set; }

        /// <summary>
        /// 责任人
        /// </summary>
        public int ManagerEmplID { get; set; }

        /// <summary>
        /// 经纪人
        /// </summary>
        public int EmplId1 { get; set; }

        /// <summary>
        /// 业主
        /// </summary>
        public int EmplId5 { get; set; }
        /// <summary>
        /// 全景图片的ID唯一标识
        /// </summary>
        public string panorama_package_id { get; set; }
        public string houseType { get; set; }

        public int seephone { get; set; }
        
    }
}
