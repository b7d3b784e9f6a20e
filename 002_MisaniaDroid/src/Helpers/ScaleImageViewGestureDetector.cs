/*
 * Gesture listener that zooms its ScaleImageView to a double-tapped point and then calls Cutting
 * on it.
 */
using Android.Graphics;
using Android.Views;

namespace Misania.Droid.Helpers
{
    public class ScaleImageViewGestureDetector : GestureDetector.SimpleOnGestureListener
    {
        private readonly ScaleImageView m_ScaleImageView;

        public ScaleImageViewGestureDetector(ScaleImageView imageView)
        {
            m_ScaleImageView = imageView;
        }
        /// <summary>
        /// Returning true on down lets the detector go on to report the double tap.
        /// </summary>
        public override bool OnDown(MotionEvent e)
        {
            return true;
        }

        public override bool OnDoubleTap(MotionEvent e)
        {
            // Touch coordinates are truncated to whole pixels.
            m_ScaleImageView.TapZoomTo((int)e.GetX(), (int)e.GetY());
            m_ScaleImageView.Cutting();
            return true;
        }
    }
}
