using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using Akavache;
using Misania.Core;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Plugin.Connectivity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Misania.Tests
{
	/// <summary>
	/// Starts the CMS stand-in once on a free loopback port; each test gets the phone's culture
	/// (nl-NL), a fresh cache, the network on and the core joined by App.
	/// </summary>
	public abstract class TestCms
	{
		private static readonly string _url = StartCms();

		protected TestCms()
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("nl-NL");
			Environment.SetEnvironmentVariable("MISANIA_CMS_URL", _url);
			BlobCache.LocalMachine = new DiskBlobCache(Path.Combine(Path.GetTempPath(), "misania-tests", Guid.NewGuid().ToString()));
			CrossConnectivity.Current.AirplaneMode = false;
			new App().Initialize();
		}

		protected static int RequestsFor(string key) => CmsServer.Requests.Count(k => k == key);

		private static string StartCms()
		{
			var app = CmsServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
			app.StartAsync().Wait();
			var url = app.Urls.First() + "/";
			new HttpClient().GetAsync(url + "news").Wait();
			return url;
		}
	}

	/// <summary>
	/// Records the view models the core asks to show, where no phone is running.
	/// </summary>
	public class RecordingViewDispatcher : IMvxViewDispatcher
	{
		public MvxViewModelRequest Last { get; private set; }

		public bool ShowViewModel(MvxViewModelRequest request)
		{
			Last = request;
			return true;
		}

		public static RecordingViewDispatcher Register()
		{
			var dispatcher = new RecordingViewDispatcher();
			Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
			return dispatcher;
		}
	}
}
