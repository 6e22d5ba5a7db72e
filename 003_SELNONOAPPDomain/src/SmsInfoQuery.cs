/*
 * Carries three string values, _name, _value and _fieldname, with no logic.
 */
namespace SELNONO.APP.Domain
{
    public class SmsInfoQuery
    {
        public string _name { get; set; }
        public string _value { get; set; }
        public string _fieldname { get; set; }
    }
}
