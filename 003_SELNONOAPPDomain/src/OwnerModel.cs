/*
 * Holds an owner name with up to five phone strings. Unused slots stay null, and nothing checks
 * format or duplicates.
 */
using System;

namespace SELNONO.APP.Domain
{
    public class OwnerModel
    {
        /// <summary>
        /// 业主电话保存
        /// </summary>
        public String OwnerName { get; set; }
        public String OwnerTel1 { get; set; }
        public String OwnerTel2 { get; set; }
        public String OwnerTel3 { get; set; }
        public String OwnerTel4 { get; set; }
        public String OwnerTel5 { get; set; }
    }
}
