/*
 * Two unrelated string pairs, key with flag and n1 with n3; neither type holds logic.
 */
using System;

namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 临时日志内容
    /// </summary>
    public class CusIfList2
    {
        public String key { get; set; }
        public String flag { get; set; }
    }


    public class YYKey
    {
        public String n1 { get; set; }
        public String n3 { get; set; }
    }
}
