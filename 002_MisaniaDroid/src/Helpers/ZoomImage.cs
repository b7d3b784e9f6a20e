/*
 * Plain holder of zoom and scroll settings with no behaviour of its own; no values are
 * range-checked.
 */
namespace Misania.Droid.Helpers
{
    public class ZoomImage
    {
        public bool ZoomEnabled { get; set; }
        public bool ScrollEnabled { get; set; }
        public bool DoubleTapToZoomEnabled { get; set; }
        public double TapZoomScale { get; set; }
        public double MaxZoom { get; set; }
        public double MinZoom { get; set; }
        public double CurrentZoom { get; set; }
    }
}
