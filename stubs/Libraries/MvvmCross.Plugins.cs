// Stand-in for the MvvmCross plugins Misania bootstraps: PhoneCall, WebBrowser, Visibility,
// DownloadCache, File and Json. Each PluginLoader loads the plugin's platform part, if any.
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Plugins;
using MvvmCross.Platform.UI;

namespace MvvmCross.Plugins.PhoneCall
{
	public interface IMvxPhoneCallTask
	{
		void MakePhoneCall(string name, string number);
	}

	public class PluginLoader : MvxPluginLoader
	{
	}
}

namespace MvvmCross.Plugins.WebBrowser
{
	public interface IMvxWebBrowserTask
	{
		void ShowWebPage(string url);
	}

	public class PluginLoader : MvxPluginLoader
	{
	}
}

namespace MvvmCross.Plugins.Visibility
{
	/// <summary>
	/// Only bool input converts in this stub, while the MvvmCross converter accepts any object
	/// value.
	/// </summary>
	public class MvxVisibilityValueConverter : MvxValueConverter<bool, MvxVisibility>
	{
		protected override MvxVisibility Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return value ? MvxVisibility.Visible : MvxVisibility.Collapsed;
		}
	}

	public class MvxInvertedVisibilityValueConverter : MvxValueConverter<bool, MvxVisibility>
	{
		protected override MvxVisibility Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return value ? MvxVisibility.Collapsed : MvxVisibility.Visible;
		}
	}

	public class PluginLoader : MvxPluginLoader
	{
		public override void EnsureLoaded()
		{
			MvxValueConverterRegistry.Fill(GetType().Assembly);
		}
	}
}

namespace MvvmCross.Plugins.DownloadCache
{
	public class PluginLoader : MvxPluginLoader
	{
	}
}

namespace MvvmCross.Plugins.File
{
	public class PluginLoader : MvxPluginLoader
	{
	}
}

namespace MvvmCross.Plugins.Json
{
	public class PluginLoader : MvxPluginLoader
	{
	}
}
