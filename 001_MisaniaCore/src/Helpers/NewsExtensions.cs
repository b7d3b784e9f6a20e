/*
 * Wraps a news item's Summary in the styled HTML page, changing the item in place and returning
 * it.
 */
using Misania.Core.Models;

namespace Misania.Core.Helpers
{
    public static class NewsExtensions
    {
        public static News ToHtmlWithoutImages(this News news)
        {
            news.Summary = CssHelper.ToMisaniaHtml(news.Summary);
            return news;
        }
    }
}
