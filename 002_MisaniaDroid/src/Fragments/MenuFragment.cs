/*
 * Runs the navigation drawer. When its view is created it sets a custom font on six menu items,
 * registers itself as the selection listener and checks the news item. A selection unchecks the
 * previously selected item, checks the new one and starts Navigate. Navigate closes the drawer,
 * waits 250 ms and asks the menu view model to show the view model that matches the item.
 * previousMenuItem is the state shared by selection and SetMenuToDefault, which moves the check
 * back to news.
 */
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;

using Calligraphy;

using Misania.Core.ViewModels;
using Misania.Droid.Activities;
using Misania.Droid.Helpers;

using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;

namespace Misania.Droid.Fragments
{
    [MvxFragment(typeof(MainViewModel), Resource.Id.navigation_frame)]
    [Register("misania.droid.fragments.MenuFragment")]
    public class MenuFragment : BaseFragment<MenuViewModel>, NavigationView.IOnNavigationItemSelectedListener
    {
        /// <summary>
        /// Null until OnCreateView runs, so SetMenuToDefault does nothing before then.
        /// </summary>
        private NavigationView navigationView;
        /// <summary>
        /// Last item selected or reset to; null until the first selection or SetMenuToDefault call.
        /// </summary>
        private IMenuItem previousMenuItem;
        protected override int FragmentId => Resource.Layout.fragment_menu;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            navigationView = view.FindViewById<NavigationView>(Resource.Id.navigation_view);
            setMenuFont(navigationView.Menu);

            navigationView.SetNavigationItemSelectedListener(this);

            var menuItem = navigationView.Menu.FindItem(Resource.Id.nav_news);
            menuItem.SetChecked(true);
            return view;
        }

        /// <summary>
        /// Every id looked up must exist in the menu; a missing item gives null, and
        /// applyFontToMenuItem then throws.
        /// </summary>
        void setMenuFont(IMenu menu)
        {
            applyFontToMenuItem(menu.FindItem(Resource.Id.nav_news));
            applyFontToMenuItem(menu.FindItem(Resource.Id.nav_video));
            applyFontToMenuItem(menu.FindItem(Resource.Id.nav_contact));
            applyFontToMenuItem(menu.FindItem(Resource.Id.nav_visiting_hours));
            applyFontToMenuItem(menu.FindItem(Resource.Id.nav_tips_tops));
            applyFontToMenuItem(menu.FindItem(Resource.Id.nav_over_de_app));
        }

        void applyFontToMenuItem(IMenuItem mi)
        {
            // The converter appends .otf and caches the typeface, so repeated calls reuse one
            // Typeface object and fall back to the default face if loading fails.
            var font = (Typeface)new StringToFontValueConverter().Convert("Karbon-Medium", typeof(Typeface), null, null);
            SpannableString styledString = new SpannableString(mi.TitleFormatted);
            // The span covers the whole title, from index 0 to its length.
            styledString.SetSpan(new CalligraphyTypefaceSpan(font), 0, styledString.Length(), SpanTypes.InclusiveInclusive);
            mi.SetTitle(styledString);
        }

        public bool OnNavigationItemSelected(IMenuItem item)
        {
            // With no previous item the left side is null, so any item with a title gets checked.
            if (previousMenuItem?.TitleFormatted != item?.TitleFormatted)
            {
                previousMenuItem?.SetChecked(false);
                item.SetCheckable(true);
                item.SetChecked(true);
            }
            previousMenuItem = item;
            // Navigate's task is not awaited, so this returns at once while the drawer closes and
            // the delayed navigation runs; returning true shows the item as selected.
            Navigate(item.ItemId);
            return true;
        }

        /// <summary>
        /// Unchecks the last item and checks news, which becomes the new previous item; does
        /// nothing before the view exists.
        /// </summary>
        public void SetMenuToDefault()
        {
            if (navigationView != null)
            {
                var menuItem = navigationView.Menu.FindItem(Resource.Id.nav_news);
                previousMenuItem?.SetChecked(false);
                menuItem.SetChecked(true);
                previousMenuItem = menuItem;
            }
        }

        /// <summary>
        /// Closes the drawer first and waits 250 ms, so the content change starts after the close
        /// has begun. News is shown with true and every other item with false; ids not listed show
        /// nothing.
        /// </summary>
        private async Task Navigate(int itemId)
        {
            (Activity as MainActivity).DrawerLayout.CloseDrawers();
            await Task.Delay(System.TimeSpan.FromMilliseconds(250));
            switch (itemId)
            {
                case Resource.Id.nav_news:
                    ViewModel.ShowViewModelCore<NewsViewModel>(true);
                    break;
                case Resource.Id.nav_video:
                    ViewModel.ShowViewModelCore<VideoViewModel>(false);
                    break;
                case Resource.Id.nav_contact:
                    ViewModel.ShowViewModelCore<ContactViewModel>(false);
                    break;
                case Resource.Id.nav_visiting_hours:
                    ViewModel.ShowViewModelCore<VisitingViewModel>(false);
                    break;
                case Resource.Id.nav_tips_tops:
                    ViewModel.ShowViewModelCore<TipTopViewModel>(false);
                    break;
                case Resource.Id.nav_over_de_app:
                    ViewModel.ShowViewModelCore<OverDeAppViewModel>(false);
                    break;

            }
        }
    }
}
