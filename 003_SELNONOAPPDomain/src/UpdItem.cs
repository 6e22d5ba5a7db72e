/*
 * Pairs a display label with a short field code, and keeps a fixed table of seven such pairs.
 */
namespace SELNONO.APP.Domain
{
    public class UpdItem
    {
        public string ItemValue
        { get; set; }

        public string Item
        { get; set; }
    }

    public class MoreUpdItem
    {
        /// <summary>
        /// The list is a public static mutable field shared by every caller, so any Add or Remove
        /// changes it for all later readers.
        /// </summary>
        public static System.Collections.Generic.List<UpdItem> list = new System.Collections.Generic.List<UpdItem>() {
        new UpdItem{ Item="认购人姓名",ItemValue="RGXM"},
        new UpdItem{ Item="认购人电话1",ItemValue="RGTel"},
        new UpdItem{ Item="项目级别",ItemValue="XMJB"},
        new UpdItem{ Item="房屋类型",ItemValue="FWLX"},
        new UpdItem{ Item="签约总价",ItemValue="QYZJ"},
        new UpdItem{ Item="平台商务",ItemValue="PTSW"},
        new UpdItem{ Item="是否上数业绩",ItemValue="IsSsyj"}
        };
    }
}
