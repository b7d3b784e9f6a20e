/*
 * Shows the TipTop view model's layout in the main content frame, added to the back stack, with no
 * extra behaviour.
 */
using Android.Runtime;
using Misania.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

namespace Misania.Droid.Fragments
{
    [MvxFragment(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    [Register("misania.droid.fragments.TipTopFragment")]
    public class TipTopFragment : BaseFragment<TipTopViewModel>
    { 
        protected override int FragmentId => Resource.Layout.fragment_tiptop;
    }
}
