/*
 * Holds the about-page HTML that OverDeAppViewModel links up and shows.
 */
namespace Misania.Core.Models
{
    public class OverDeAppInfo
    {
        public string ContentHtml { get; set; }
    }
}
