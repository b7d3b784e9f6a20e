/*
 * Hosts the app's fragment screens inside a navigation drawer, with MvvmCross creating fragments
 * for view models. OnCreate registers the crash, metrics and update managers, sets the layout and
 * makes this activity the current activity for plugins. It then hands SupportFragmentManager to
 * the presenter so the presenter can read and pop the back stack. Back and home presses first
 * close an open drawer, then finish the activity when at most one back-stack entry is left, and
 * otherwise reset the menu fragment and pop. The update manager is registered only in OnCreate and
 * unregistered in both OnPause and OnDestroy.
 */
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Misania.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using Plugin.CurrentActivity;
using Plugin.Permissions;
using Android.Support.V4.Graphics.Drawable;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Misania.Droid.Presenters;
using HockeyApp.Android;
using HockeyApp.Android.Metrics;
using Android.Content;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Views;
using MvvmCross.Plugins.WebBrowser.Droid;
using MvvmCross.Binding.Droid.BindingContext;

namespace Misania.Droid.Activities
{
	[Activity(Name="misania.droid.activities.MainActivity", ScreenOrientation = ScreenOrientation.Portrait, NoHistory = false, LaunchMode = Android.Content.PM.LaunchMode.SingleTop, Theme = "@style/Theme")]
	public class MainActivity : MvxCachingFragmentCompatActivity<MainViewModel>
	{
		private const int _requestLocationId = 0;
		private readonly string[] _permissionsLocation =
		{
			Manifest.Permission.AccessCoarseLocation,
			Manifest.Permission.AccessFineLocation
		};
	
		/// <summary>
		/// Assigned in OnCreate and null before then, which is why OnBackPressed checks it.
		/// </summary>
		public DrawerLayout DrawerLayout { get; set; }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			CrashManager.Register(this, "YOUR_HOCKEYAPP_APP_ID");
			MetricsManager.Register(this, Application, "YOUR_HOCKEYAPP_APP_ID");

			Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
			SetContentView(Resource.Layout.activity_main);

			// The Permissions and other plugins reach the foreground activity through this
			// property, so it must be set before they are used.
			CrossCurrentActivity.Current.Activity = this;

			CheckForUpdates();

			DrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);

			(Mvx.Resolve<IMvxAndroidViewPresenter>() as MisaniaPresenter)?.RegisterFragmentManager(SupportFragmentManager);

			// Runs only on a fresh start. When the activity is recreated from saved state, the
			// fragment manager restores its own fragments, so the menu is not requested again.
			if (bundle == null)
			{
				ViewModel.ShowAndroidMenu();
			}

		}

		protected override void ShowFragment(string tag, int contentId, Bundle bundle, bool forceAddToBackStack = false, bool forceReplaceFragment = false)
		{
			// A contact screen always replaces the fragment in the container instead of being
			// added over it.
			if (tag.Equals(typeof(ContactViewModel).FullName))
			{
				forceReplaceFragment = true;
			}

			base.ShowFragment(tag, contentId, bundle, forceAddToBackStack, forceReplaceFragment);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case global::Android.Resource.Id.Home:

					// When ShowMenuIcon is true, the home button opens the drawer. Otherwise it
					// acts as back.
					if (ViewModel.ShowMenuIcon)
					{
						DrawerLayout.OpenDrawer(Android.Support.V4.View.GravityCompat.Start);
					}
					else
					{
						OnBackPressed();
					}

					return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		public override void OnBackPressed()
		{
            if (DrawerLayout != null && DrawerLayout.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start))
            {
                DrawerLayout.CloseDrawers();
            }

			else if (SupportFragmentManager.BackStackEntryCount <= 1)
			{
				// Popping the last entry would leave the content frame empty, so the activity
				// closes instead.
				Finish();
			}
			else
			{
				// Any fragment whose tag is the menu view model's full type name is reset to its
				// default state before the pop. The Fragments.Count check keeps the index inside
				// the fragment list.
				for (int i = 0; i < SupportFragmentManager.BackStackEntryCount; i++)
				{
					if (i < SupportFragmentManager.Fragments.Count && SupportFragmentManager.Fragments[i].Tag == "Misania.Core.ViewModels.MenuViewModel")
					{
						((Misania.Droid.Fragments.MenuFragment)SupportFragmentManager.Fragments[i]).SetMenuToDefault();
					}
				}

				// The base call pops the top back-stack entry.
				base.OnBackPressed();
			}

		}

		public void HideSoftKeyboard()
		{
			// With no focused view there is no window token to hide the keyboard from.
			if (CurrentFocus == null)
			{
				return;
			}

			InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
			imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);

			// Clearing focus stops the field from holding focus after the keyboard is hidden.
			CurrentFocus.ClearFocus();
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
			// Forwards the result to the Permissions plugin so its pending permission request can
			// complete.
			PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}

		#region HockeyApp
		private void CheckForUpdates()
		{
			UpdateManager.Register(this, "YOUR_HOCKEYAPP_APP_ID");
		}

		private void UnregisterManagers()
		{
			UpdateManager.Unregister();

		}

		protected override void OnPause()
		{
			base.OnPause();

			// CheckForUpdates runs only from OnCreate, so updates are not re-registered after a
			// pause and resume.
			UnregisterManagers();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			UnregisterManagers();

		}
		#endregion

	}
}
