/*
 * Wraps a single settable string, Item; nothing here builds or validates it.
 */
using System;

namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 11.4.1根据开始结束时间生成 
    /// </summary>
    public class CustomerCource
    {
        public String Item { get; set; }
    }
}
