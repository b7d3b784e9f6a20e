/*
 * Base for the app's MvvmCross fragments. It inflates a bound layout named by each subclass's
 * FragmentId. When that layout has a toolbar and the host is MainActivity, it makes the toolbar
 * the action bar and writes the view model's title into it. For view models with ShowMenuIcon it
 * also attaches a drawer toggle. The toggle is kept in a field across view recreations, receives
 * configuration changes, and is synced once the activity is created. The generic subclass only
 * adds a typed ViewModel property.
 */
using System;

using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;

using Calligraphy;

using Misania.Core.ViewModels;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Views;

namespace Misania.Droid.Fragments
{

    public abstract class BaseFragment : MvxFragment
    {
        /// <summary>
        /// Set on every OnCreateView; null when the inflated layout has no view with id toolbar.
        /// </summary>
        private Toolbar _toolbar;
        /// <summary>
        /// Null until a view model with ShowMenuIcon creates one; it outlives a recreated view
        /// because the fragment instance is retained.
        /// </summary>
        private MvxActionBarDrawerToggle _drawerToggle;
        /// <summary>
        /// Layout resource that OnCreateView inflates; each subclass returns its own.
        /// </summary>
        protected abstract int FragmentId { get; }

        /// <summary>
        /// Casts the view model, so a view model that is not a BaseViewModel throws here;
        /// subclasses may override this to supply another title.
        /// </summary>
        protected virtual string Title => ((BaseViewModel)ViewModel).Title;

        protected BaseFragment()
        {
            // Keeps this object, and so its fields, across activity recreation while only its view
            // is rebuilt.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The base view is discarded; the bound layout is inflated without a parent and
            // returned for the framework to attach.
            var view = this.BindingInflate(FragmentId, null);
            _toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            if (_toolbar != null && Activity is Activities.MainActivity parentActivity)
            {
                parentActivity.SetSupportActionBar(_toolbar);
                // The title is shown through the layout's toolbar_title_text, not the action bar title.
                parentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);
                parentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);

                var toolBarTitle = _toolbar.FindViewById<Android.Widget.TextView>(Resource.Id.toolbar_title_text);

                // A null title leaves whatever text the layout already holds.
                if (Title != null && toolBarTitle != null)
                {
                    toolBarTitle.Text = Title;
                }

                if (((BaseViewModel)ViewModel).ShowMenuIcon)
                {
                    // A recreated view replaces the toggle of the previous one.
                    parentActivity.DrawerLayout.RemoveDrawerListener(_drawerToggle);
                    _drawerToggle = new MvxActionBarDrawerToggle(
                                    Activity,
                                    parentActivity.DrawerLayout,
                                    _toolbar,
                                    Resource.String.drawer_open,
                                    Resource.String.drawer_close);

                    // Each new toggle gets its own handler, so the soft keyboard is hidden
                    // whenever the drawer finishes opening.
                    _drawerToggle.DrawerOpened += (sender, e) =>
                    {
                        parentActivity.HideSoftKeyboard();
                    };

                    parentActivity.DrawerLayout.AddDrawerListener(_drawerToggle);
                }

            }
            return view;
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            if (_drawerToggle != null)
            {
                _drawerToggle.OnConfigurationChanged(newConfig);
            }
        }

        /// <summary>
        /// Runs after OnCreateView, so the toggle built there has its indicator matched to the
        /// drawer's current open or closed state.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            if (_drawerToggle != null)
            {
                _drawerToggle.SyncState();
            }
        }

        public override void OnResume()
        {

            base.OnResume();
        }

    }

    public abstract class BaseFragment<TViewModel> : BaseFragment
        where TViewModel : class, MvvmCross.Core.ViewModels.IMvxViewModel
    {
        /// <summary>
        /// Hides the base property with a typed one; the getter's cast throws if the bound view
        /// model is not a TViewModel.
        /// </summary>
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

    }
}
