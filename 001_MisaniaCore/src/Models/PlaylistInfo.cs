/*
 * Holds a YouTube playlist identifier in a single property.
 */
namespace Misania.Core.Models
{
    public class PlaylistInfo
    {
        public string YoutubePlaylistId { get; set; }
    }
}
