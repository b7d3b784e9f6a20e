/*
 * Adapts a News item for list display, turning a missing item into empty text and formatting its
 * date.
 */
using System.Linq;
using Misania.Core.Helpers;
using Misania.Core.Models;

namespace Misania.Core.ViewModels
{
    public class NewsItemViewModel
    {
        private string _thumbImageUrl;

        public NewsItemViewModel(News newsItem)
        {
            NewsItem = newsItem;
        }

        public News NewsItem { get; }

        public bool IsFirstItem { get; set; }

        public string Title => NewsItem?.Title ?? string.Empty;
        public string Image => NewsItem?.Images.FirstOrDefault();

        /// <summary>
        /// Caches the first non-null thumbnail, even if the item's Thumbnail changes later.
        /// </summary>
        public string ThumbImage => _thumbImageUrl = _thumbImageUrl ?? NewsItem?.Thumbnail;

        /// <summary>
        /// Uses the current culture: weekday, day, month name and year, with the first letter
        /// capitalised.
        /// </summary>
        public string PublishDate => NewsItem?.PublishDate.ToString("dddd d MMMM yyyy").FirstCharToUpper() ?? string.Empty;
    }
}
