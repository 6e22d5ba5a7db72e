/*
 * fang, ting and buildID are ints that default to 0; buildName and DealType are strings.
 */
using System;

namespace SELNONO.APP.Domain
{
    public class PushHouseModel
    {
        public int fang { get; set; }
        public int ting { get; set; }
        public String buildName { get; set; }
        public int buildID { get; set; }
        public String DealType { get; set; }
    }
}
