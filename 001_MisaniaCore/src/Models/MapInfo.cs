/*
 * Describes one floor map image: which map it is, its size in pixels, and the geographic positions
 * of its corners.
 */
using Plugin.Geolocator.Abstractions;

namespace Misania.Core.Models
{
    public class MapInfo
    {
        public MapType SelectedMap { get; set; }

        public float MapWidth { get; set; }
        public float MapHeight { get; set; }
        public Position UpperLeft { get; set; }
        public Position LowerRight { get; set; }
    }
}
