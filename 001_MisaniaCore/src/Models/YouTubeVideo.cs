/*
 * Describes one YouTube video: its title, id, thumbnail URL, duration, and an optional view count
 * and publish time.
 */
using System;

namespace Misania.Core.Models
{
    public class YouTubeVideo : IEquatable<YouTubeVideo>
    {
        public YouTubeVideo(string title,
            string videoId,
            string imageUrl,
            TimeSpan duration,
            ulong? viewCount,
            DateTime? publishedAt)
        {
            Title = title;
            VideoId = videoId;
            ImageUrl = imageUrl;
            Duration = duration;
            ViewCount = viewCount;
            PublishedAt = publishedAt;
        }

        public TimeSpan Duration { get; set; }
        public string VideoId { get; set; }
        public string ImageUrl { get; set; }

        /// <summary>
        /// Computed from VideoId on each read, so it follows any later change to that id.
        /// </summary>
        public string Url => "https://www.youtube.com/watch?v=" + VideoId;

        public string Title { get; set; }
        public ulong? ViewCount { get; set; }
        public DateTime? PublishedAt { get; set; }

        public bool Equals(YouTubeVideo other)
        {
            // Only VideoId is compared. VideoViewModel relies on this to tell whether the first
            // video in a fetched list is new.
            return VideoId.Equals(other.VideoId);
        }
    }
}
