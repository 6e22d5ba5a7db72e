/*
 * Holds one entry's ID, Title, Info, Category, Url, creator name and a string CreateTime; it does
 * no URL or date checks.
 */
namespace SELNONO.APP.Domain
{
    public class NewsInfo
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Info { get; set; }
        public string Category { get; set; }
        public string Url { get; set; }
        public string CreateName { get; set; }
        public string CreateTime { get; set; }
    }
}
