/*
 * Carries one article's fields as plain strings; PubTime stays text too, so no date parsing or
 * format check happens on this type.
 */
using System;

namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 13.1 指定文章收藏内容
    /// </summary>
    public class CollectArticleModel
    {
        public String Category { get; set; }
        public String Title { get; set; }
        public String LeadWords { get; set; }
        public String Author { get; set; }
        public String PubTime { get; set; }
        public String Info { get; set; }
        public String KeyWords { get; set; }

    }
}
