/*
 * Holds paging state for list views and rebuilds the current request's query string so page links
 * can append a new Page value. Callers set Page, TotalRows and TotalPage; the group fields keep
 * their fixed defaults here and are not computed. HasPreviousPage and HasNextPage compare Page
 * against 1 and TotalPage. BuildQueryString reads the request through HttpContextKeeper.Instance.
 */
using System.Net;

namespace belmerel.Models;

public class Pagination
{
        public int Page { get; set; }
        public int PerPage = 12;
        public int TotalRows { get; set; }
        public int TotalPage { get; set; }
        public int StartPage = 1;
        public int EndPage = 0;
        public int PageGroupSize = 5;
        public int CurrentPageGroup = 0;
        public int GroupStartPage = 0;
        public int GroupEndPage = 0;
        public int PrevGroupPage = 0;
        public int NextGroupPage = 0;

        public bool HasPreviousPage => Page > 1;
        public bool HasNextPage => Page < TotalPage;

        /// <summary>
        /// Returns the current query string without its Page parameter, ending in "?" or "&amp;" so
        /// "Page=n" can be appended; the result is HTML-encoded as a whole.
        /// </summary>
        public string BuildQueryString() {
        var query = "";
        if (HttpContextKeeper.Instance.Request.QueryString.HasValue == true) {
            query = HttpContextKeeper.Instance.Request.QueryString.Value ?? "";
        }
        // Forces a leading "?" so the "?Page=" search below can match; an empty query becomes just
        // "?".
        if (query.IndexOf("?") != 0) query = "?" + query;

        var index = query.IndexOf("?Page=");
        if (index != -1)
        {
            var endIndex = query.IndexOf("&", index + 1);
            if (endIndex == -1)
            {
                query = query.Substring(0, index + 1);
            }
            else
            {
                // Example: "?Page=3&b=2" loses "Page=3&" after the "?", leaving "?b=2".
                query = query.Remove(index + 1, endIndex - index);
            }
        }

        // Only the first match of each pattern is removed.
        index = query.IndexOf("&Page=");
        if (index != -1)
        {
            var endIndex = query.IndexOf("&", index + 1);            
            if (endIndex == -1)
            {
                query = query.Substring(0, index);                
            }
            else
            {
                // Example: "?a=1&Page=3&b=2" loses "&Page=3", leaving "?a=1&b=2", which then gets
                // a trailing "&".
                query = query.Remove(index, endIndex - index);
            }
        }

        if (query.EndsWith("?") == false)
        {
            query = query + "&";
        }
        return WebUtility.HtmlEncode(query);        
    }     
}
