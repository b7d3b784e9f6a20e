// Stand-ins for Calligraphy, HockeyApp (crash reports and updates do nothing),
// Plugin.CurrentActivity and Plugin.Permissions.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;

namespace Calligraphy
{
	public class CalligraphyConfig
	{
		public static CalligraphyConfig Default { get; private set; }

		public string FontPath { get; private set; }
		public int AttrId { get; private set; }

		public static void InitDefault(CalligraphyConfig config) => Default = config;

		public class Builder
		{
			private readonly CalligraphyConfig _config = new CalligraphyConfig();

			public Builder SetDefaultFontPath(string defaultFontAssetPath)
			{
				_config.FontPath = defaultFontAssetPath;
				return this;
			}

			public Builder SetFontAttrId(int fontAssetAttrId)
			{
				_config.AttrId = fontAssetAttrId;
				return this;
			}

			/// <summary>
			/// Returns the builder and changes nothing here, whereas Calligraphy's builder turns
			/// off its private layout factory injection.
			/// </summary>
			public Builder DisablePrivateFactoryInjection() => this;

			public CalligraphyConfig Build() => _config;
		}
	}

	public class CalligraphyTypefaceSpan
	{
		public CalligraphyTypefaceSpan(Typeface typeface) => Typeface = typeface;

		public Typeface Typeface { get; }
	}
}

namespace MvvmCross.Calligraphy
{
	public class CalligraphyMvxAndroidBindingBuilder : MvvmCross.Binding.Droid.MvxAndroidBindingBuilder
	{
	}
}

namespace HockeyApp.Android
{
	public static class CrashManager
	{
		public static void Register(Context context, string appIdentifier)
		{
		}
	}

	public static class UpdateManager
	{
		public static void Register(Activity activity, string appIdentifier)
		{
		}

		public static void Unregister()
		{
		}
	}
}

namespace HockeyApp.Android.Metrics
{
	public static class MetricsManager
	{
		public static void Register(Context context, Application application, string appIdentifier)
		{
		}
	}
}

namespace Plugin.CurrentActivity
{
	public class CrossCurrentActivity
	{
		public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

		public Activity Activity { get; set; }
	}
}

namespace Plugin.Permissions
{
	public class PermissionsImplementation
	{
		public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

		/// <summary>
		/// Ignores every argument here, whereas Plugin.Permissions uses the results to complete the
		/// permission request that is waiting on them.
		/// </summary>
		public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
		}
	}
}
