/*
 * Shows the contact view model's layout in the main content frame and keeps its recycler view from
 * taking focus or scrolling on its own.
 */
using Android.OS;
using Android.Runtime;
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
    [Register("misania.droid.fragments.ContactFragment")]
    public class ContactFragment : BaseFragment<ContactViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_contact;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var starterView = base.OnCreateView(inflater, container, savedInstanceState);

            // The layout must contain my_recycler_view; if it does not, the next line throws.
            MvxRecyclerView mvxRecyclerView = starterView.FindViewById<MvxRecyclerView>(Resource.Id.my_recycler_view);
            mvxRecyclerView.Focusable = false;
            // NestedScrollingEnabled is only available from API 21 (Lollipop), so older versions
            // keep the default.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                mvxRecyclerView.NestedScrollingEnabled = false;
            }
            return starterView;
        }
    }
}
