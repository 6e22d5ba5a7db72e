/*
 * Holds four string values, including code, with no logic; unset members stay null.
 */
namespace SELNONO.APP.Domain
{
    public class RcToken
    {
        public string code { get; set; }
        public string token { get; set; }
        public string userId { get; set; }
        public string errorMessage { get; set; }
    }
}
