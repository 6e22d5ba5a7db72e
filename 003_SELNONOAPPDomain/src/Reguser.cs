/*
 * Holds one user record as settable properties with no logic or validation. Only id and sex are
 * ints and read 0 when unset; every other member, including regtime, birth and logintime, is a
 * string that stays null until assigned.
 */
namespace SELNONO.APP.Domain
{
    public class Reguser
    {
        public int id { get; set; }
        public string username { get; set; }
        public string pwd { get; set; }
        public string ypwd { get; set; }
        public string realName { get; set; }
        public string phone { get; set; }
        public string birth { get; set; }
        public int sex { get; set; }
        public string head { get; set; }
        public string regtime { get; set; }
        public string alias { get; set; }

        public string imei { get; set; }
        public string token { get; set; }
        public string type { get; set; }

        public string yzm { get; set; }
        public string sessionID { get; set; }
        public string msg { get; set; }

        public string yqm { get; set; }
        public string logintime { get; set; }
    }
}
