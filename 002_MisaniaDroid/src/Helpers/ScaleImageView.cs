using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Misania.Droid.Helpers
{
    /// <summary>
    /// An image view that zooms in on a double tap, as its ZoomImage settings allow.
    /// </summary>
    public class ScaleImageView : ImageView
    {
        private readonly GestureDetector _gestureDetector;
        private readonly Matrix _matrix = new Matrix();

        public ScaleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _gestureDetector = new GestureDetector(context, new ScaleImageViewGestureDetector(this));
        }

        public ZoomImage Zoom { get; } = new ZoomImage
        {
            ZoomEnabled = true,
            ScrollEnabled = true,
            DoubleTapToZoomEnabled = true,
            TapZoomScale = 2,
            MaxZoom = 4,
            MinZoom = 1,
            CurrentZoom = 1
        };

        public override bool OnTouchEvent(MotionEvent e)
        {
            return _gestureDetector.OnTouchEvent(e) || base.OnTouchEvent(e);
        }

        /// <summary>
        /// Zooms in by TapZoomScale around (x, y); past MaxZoom it goes back to MinZoom.
        /// </summary>
        public void TapZoomTo(int x, int y)
        {
            if (!Zoom.ZoomEnabled || !Zoom.DoubleTapToZoomEnabled)
            {
                return;
            }

            var zoom = Zoom.CurrentZoom * Zoom.TapZoomScale;
            if (zoom > Zoom.MaxZoom)
            {
                zoom = Zoom.MinZoom;
            }

            var factor = (float)(zoom / Zoom.CurrentZoom);
            _matrix.PostScale(factor, factor, x, y);
            Zoom.CurrentZoom = zoom;
        }

        /// <summary>
        /// Moves the zoomed picture back inside the view, so that no empty space shows at its
        /// edges, and applies it.
        /// </summary>
        public void Cutting()
        {
            var values = new float[9];
            _matrix.GetValues(values);

            var imageWidth = (Drawable?.IntrinsicWidth ?? 0) * values[Matrix.MscaleX];
            var imageHeight = (Drawable?.IntrinsicHeight ?? 0) * values[Matrix.MscaleY];
            values[Matrix.MtransX] = Clamp(values[Matrix.MtransX], Width - imageWidth);
            values[Matrix.MtransY] = Clamp(values[Matrix.MtransY], Height - imageHeight);

            _matrix.SetValues(values);
            ImageMatrix = _matrix;
        }

        private static float Clamp(float translation, float minimum)
        {
            return System.Math.Max(System.Math.Min(translation, 0), System.Math.Min(minimum, 0));
        }
    }
}
