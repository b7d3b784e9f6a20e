/*
 * Shows the news list in the main content frame and tells its view model it is appearing each time
 * the fragment starts.
 */
using Android.Runtime;
using Misania.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

namespace Misania.Droid.Fragments
{
    [MvxFragment(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack:true)]
    [Register("misania.droid.fragments.NewsFragment")]
    public class NewsFragment : BaseFragment<NewsViewModel>
    { 
        protected override int FragmentId => Resource.Layout.fragment_news;

        public override void OnStart()
        {
            base.OnStart();
            // OnStart runs again when the fragment comes back from the back stack, so Appearing
            // can be called many times.
            ViewModel.Appearing();
        }
    }
}
