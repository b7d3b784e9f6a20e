/*
 * Shows the visiting view model's layout in the main content frame and keeps its bindable web view
 * from taking focus or scrolling on its own.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

using Calligraphy;

using Misania.Core.ViewModels;
using Misania.Droid.Helpers;

using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Views;

namespace Misania.Droid.Fragments
{
    [MvxFragment(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    [Register("misania.droid.fragments.VisitingFragment")]
    public class VisitingFragment : BaseFragment<VisitingViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_visiting;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var starterView = base.OnCreateView(inflater, container, savedInstanceState);

            // The layout must contain webviewVisiting; if it does not, the next line throws.
            BindableWebView visitingWebView = starterView.FindViewById<BindableWebView>(Resource.Id.webviewVisiting);
            visitingWebView.Focusable = false;
            // NestedScrollingEnabled is only available from API 21 (Lollipop), so older versions
            // keep the default and only focus is turned off.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                visitingWebView.NestedScrollingEnabled = false;
            }
            return starterView;
        }
    }
}
