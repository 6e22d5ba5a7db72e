namespace SELNONO.APP.Domain
{
    public class SmsInfoQuery
    {
        /// <summary>
        /// Three free-form strings; nothing here ties _fieldname to _value.
        /// </summary>
        public string _name { get; set; }
        public string _value { get; set; }
        public string _fieldname { get; set; }
    }
}
