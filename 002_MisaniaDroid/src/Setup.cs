/*
 * Bootstraps MvvmCross for Android. It registers platform services, configures default fonts
 * before creating the core App, and builds the custom presenter. It also adds support-library view
 * assemblies for layout binding and swaps in a Calligraphy-aware binding builder. The same file
 * holds the launcher splash activity that triggers this setup, a trace sink that drops messages,
 * and the app start that opens the news screen.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.View.Menu;
using Android.Support.V7.App;
using Misania.Core.Services;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Droid.Platform;
using System.Collections.Generic;
using System.Reflection;
using Android.Support.V4.Widget;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Support.V4;
using System;
using Misania.Droid.Services;
using Misania.Droid.IntentServices;
using Misania.Core.ViewModels;
using Misania.Core;
using Misania.Droid.Presenters;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Calligraphy;
using Calligraphy;
using Acr.UserDialogs;

namespace Misania.Droid
{
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        { }

        #region Override

		protected override void InitializeFirstChance()
        {
            base.InitializeFirstChance();

            // AndroidAppStart decides the first screen shown after setup finishes.
            Mvx.RegisterType<IMvxAppStart, AndroidAppStart>();
            // Lazy registration means each service is constructed on its first resolve, not during
            // setup.
            Mvx.LazyConstructAndRegisterSingleton<IAppInfoService, AppInfoService>();

            Mvx.LazyConstructAndRegisterSingleton<IShareService, ShareService>();
        }

		protected override IMvxApplication CreateApp()
		{
			// Configured once, before App exists, so views inflated later get the default font
			// through the binding builder from CreateBindingBuilder.
			CalligraphyConfig.InitDefault(new CalligraphyConfig.Builder()
										 .SetDefaultFontPath("Karbon-Regular.otf")
										 .SetFontAttrId(2130772354)
										 .DisablePrivateFactoryInjection()
										 .Build());
			
			return new App();
		}

		protected override IMvxTrace CreateDebugTrace()
		{
			return new DebugTrace();
		}

		protected override IMvxAndroidViewPresenter CreateViewPresenter()
		{
			var presenter = new MisaniaPresenter(AndroidViewAssemblies);

			// Registered as a singleton so MainActivity can resolve this same instance, cast it to
			// MisaniaPresenter and give it the fragment manager.
			Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);

			return presenter;
		}

        /// <summary>
        /// These assemblies let bound layouts resolve the drawer, toolbar, pager, design widgets
        /// and MvvmCross recycler and refresh views by type name.
        /// </summary>
        protected override IEnumerable<Assembly> AndroidViewAssemblies =>
            new List<Assembly>(base.AndroidViewAssemblies)
            {
                typeof(NavigationView).Assembly,
                typeof(FloatingActionButton).Assembly,
                typeof(Android.Support.V7.Widget.Toolbar).Assembly,
                typeof(DrawerLayout).Assembly,
                typeof(Android.Support.V4.View.ViewPager).Assembly,

                typeof(MvxRecyclerView).Assembly,
                typeof(MvxSwipeRefreshLayout).Assembly
            };

		protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
			MvxAppCompatSetupHelper.FillTargetFactories(registry);
			base.FillTargetFactories(registry);
		}
		
		protected override void InitializePlatformServices()
		{
			// The lambda resolves the top activity each time a dialog is shown, so dialogs attach
			// to whichever activity is current then.
			UserDialogs.Init(() => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
			
			base.InitializePlatformServices();
		}

		protected override MvxAndroidBindingBuilder CreateBindingBuilder()
		{
			return new CalligraphyMvxAndroidBindingBuilder();
		}
        #endregion
    }

	/// <summary>
	/// The launcher entry. NoHistory removes it from the back stack once the app moves to the next
	/// screen.
	/// </summary>
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, MainLauncher = true, NoHistory = true, Theme = "@style/Theme.Splash", Icon = "@mipmap/icon")]
	public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen()
            : base(Resource.Layout.SplashScreen)
        {
        }

		protected override void OnCreate(Bundle bundle)
		{
			// The window flag is added before base.OnCreate runs.
			Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
		
			base.OnCreate(bundle);
		}
    }

    /// <summary>
    /// Every overload discards its message, so MvvmCross trace output is not written anywhere.
    /// </summary>
    public class DebugTrace : IMvxTrace
    {
        #region IMvxTrace implementation

        public void Trace(MvxTraceLevel level, string tag, System.Func<string> message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
		{
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
            }
            catch (FormatException)
            {
				Trace(MvxTraceLevel.Error, tag, "Exception during trace of {0} {1}", level, message); 

            }
        }
        #endregion
    }
    
    public class AndroidAppStart : MvxNavigatingObject, IMvxAppStart
    {
        /// <summary>
        /// The hint is ignored, and the news screen is always shown first.
        /// </summary>
        public void Start(object hint = null)
        {
            ShowViewModel<NewsViewModel>();
        }
    }
}
