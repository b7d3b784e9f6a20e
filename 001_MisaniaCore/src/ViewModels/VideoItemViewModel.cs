/*
 * Wraps a YouTubeVideo for display, deriving a title, a thumbnail, a line with view count and
 * upload age, and a duration string; each of these tolerates a null video.
 */
using Misania.Core.Helpers;
using Misania.Core.Models;
using MvvmCross.Core.ViewModels;

namespace Misania.Core.ViewModels
{
    public class VideoItemViewModel
    {
        public VideoItemViewModel(YouTubeVideo youTubeVideo)
        {
            YouTubeVideo = youTubeVideo;
        }

        public YouTubeVideo YouTubeVideo { get; }

        public string Title => YouTubeVideo?.Title ?? string.Empty;

        public string ImageUrl => YouTubeVideo?.ImageUrl;

        private string ViewCountText
        {
            get
            {
                // Counts above 999999 are divided by a million with an M suffix, counts above 999
                // by a thousand with K, and smaller counts are shown as they are.
                if (YouTubeVideo?.ViewCount > 999999)
                    return $"{YouTubeVideo?.ViewCount / 1000000}M weergaven";
                if (YouTubeVideo?.ViewCount > 999)
                    return $"{YouTubeVideo?.ViewCount / 1000}K weergaven";
                return $"{YouTubeVideo?.ViewCount} weergaven";
            }
        }

        private string WhenUploaded => YouTubeVideo?.PublishedAt?.ToRelativeDateTimeString();

        public string ExtraInfo => $"{ViewCountText} • {WhenUploaded}";

        /// <summary>
        /// With the TimeSpan formats, 1 h 5 min 3 s gives 1:05:03 and 4 min 7 s gives 4:07.
        /// </summary>
        public string Duration => YouTubeVideo?.Duration.Hours > 0 ? YouTubeVideo?.Duration.ToString(@"h\:mm\:ss") : YouTubeVideo?.Duration.ToString(@"m\:ss");
    }
}
