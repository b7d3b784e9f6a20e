/*
 * Shows a map image chosen by the view model's SelectedMap and redraws it with a pin each time the
 * view model reports a new LocationY. The first image is decoded once, without a pin. Each redraw
 * frees the shown bitmap, decodes the map again unscaled, paints the pin over it in CombineImages,
 * and posts the result to the main thread. The _destroyed flag and the single stored handler keep
 * a destroyed or recreated view from being redrawn. OnDestroy waits for the view model to stop
 * listening before freeing the last bitmap.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Misania.Core.Models;
using Misania.Core.ViewModels;
using Misania.Droid.Helpers;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace Misania.Droid.Fragments
{
    [MvxFragment(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    [Register("misania.droid.fragments.MapFragment")]
    public class MapFragment : BaseFragment<MapViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_map;

        // Field Definition
        private Bitmap _localMap;
        /// <summary>
        /// _localMap is the bitmap currently shown here; it is recycled before being replaced and
        /// when the fragment is destroyed.
        /// </summary>
        private ImageView _imageView;
        /// <summary>
        /// Cleared when a view is created and set in OnDestroy; while it is true the location
        /// handler does nothing.
        /// </summary>
        private bool _destroyed;
        /// <summary>
        /// Stored so the next OnCreateView can unsubscribe it before subscribing a new one.
        /// </summary>
        private PropertyChangedEventHandler _locationChanged;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _destroyed = false;
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            _imageView = view.FindViewById<ImageView>(Resource.Id.imageMap);

            int selectedMapDrawableId;
            // Any map type other than Meppel falls back to the Zwolle drawable.
            switch (ViewModel.SelectedMap)
            {
                case MapType.Zwolle:
                    selectedMapDrawableId = Resource.Drawable.map_zwolle;
                    break;
                case MapType.Meppel:
                    selectedMapDrawableId = Resource.Drawable.map_meppel;
                    break;

                default:
                    selectedMapDrawableId = Resource.Drawable.map_zwolle;
                    break;
            }
            // Decoded with default options, so this first image is scaled for screen density,
            // unlike the redrawn ones.
            _localMap = BitmapFactory.DecodeResource(Resources, selectedMapDrawableId);
            _imageView.SetImageBitmap(_localMap);
            // Used by the handler to set the new bitmap on the view from the main thread, whatever
            // thread raised the event.
            var uiDispatcher = Mvx.Resolve<IMvxMainThreadDispatcher>();

            // Only a LocationY change redraws, and LocationX is read at that moment, so X must
            // already hold its new value when Y changes. A recreated view replaces the handler of
            // the previous one.
            ViewModel.PropertyChanged -= _locationChanged;
            ViewModel.PropertyChanged += _locationChanged = (s, e) =>
            {
                if (e.PropertyName == nameof(ViewModel.LocationY) && !_destroyed)
                {
                    // Clears the view and recycles the previous bitmap before a new one is built.
                    DisposeMap();
                    // InScaled = false keeps the drawable's stored pixel size, so the pin is
                    // placed in those pixel coordinates.
                    var opts = new BitmapFactory.Options { InScaled = false };
                    // The map is decoded again on every change because CombineImages recycles both
                    // bitmaps it is given.
                    _localMap = CombineImages(BitmapFactory.DecodeResource(Resources, selectedMapDrawableId, opts), BitmapFactory.DecodeResource(Resources, Resource.Drawable.map_pin));
                    // _localMap is read when the action runs on the main thread, not when it is
                    // posted.
                    uiDispatcher.RequestMainThreadAction(() => _imageView.SetImageBitmap(_localMap));
                }
            };

            return view;
        }

        /// <summary>
        /// Returns a new bitmap with the bottom image's size and config. The top image is scaled to
        /// 80 by 108 and drawn with its bottom centre at (LocationX, LocationY); for a location of
        /// (500, 300) the pin's top left lands at (460, 192). Both inputs and the scaled copy are
        /// recycled, so callers must not use them afterwards.
        /// </summary>
        public Bitmap CombineImages(Bitmap bottomImage, Bitmap topImage)
        {
            int width = bottomImage.Width;
            int height = bottomImage.Height;
            int pinWidth = 80;
            int pinHeight = 108;

            Bitmap result = Bitmap.CreateBitmap(width, height, bottomImage.GetConfig());
            Bitmap pinMap = Bitmap.CreateScaledBitmap(topImage, pinWidth, pinHeight, false);

            Canvas canvas = new Canvas(result);
            canvas.DrawBitmap(bottomImage, new Matrix(), null);
            canvas.DrawBitmap(pinMap, ViewModel.LocationX - (pinWidth / 2f), ViewModel.LocationY - (pinHeight), null);
            // Detaches the canvas from result before result is returned.
            canvas.SetBitmap(null);

            RecycleBitmap(bottomImage);
            RecycleBitmap(topImage);
            RecycleBitmap(pinMap);
            return result;
        }

        /// <summary>
        /// Accepts null; it recycles the pixel memory, then disposes the managed wrapper.
        /// </summary>
        private void RecycleBitmap(Bitmap bitmap)
        {
            bitmap?.Recycle();
            bitmap?.Dispose();
            bitmap = null;
        }
        /// <summary>
        /// The view's image is cleared first so the view never draws a recycled bitmap.
        /// </summary>
        private void DisposeMap()
        {
            _imageView.SetImageBitmap(null);
            RecycleBitmap(_localMap);
        }

        public override async void OnDestroy()
        {
            // Set before the await so events raised while listening stops do not redraw. The base
            // call comes before the await too: Android requires it before OnDestroy returns.
            _destroyed = true;
            base.OnDestroy();
            await ViewModel.StopListening();
            // Runs only once StopListening has completed.
            DisposeMap();
        }
    }
}
