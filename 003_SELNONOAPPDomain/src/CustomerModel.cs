/*
 * Holds two customer phone values as strings, with no format check.
 */
using System;

namespace SELNONO.APP.Domain
{
    public class CustomerModel
    {
        /// <summary>
        /// 录单保存参数
        /// </summary>
        public String CustomerTel1 { get; set; }
        public String CustomerTel2 { get; set; }
    }
}
