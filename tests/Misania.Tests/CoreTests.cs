/*
 * Tests the core without a phone: API client and cache, view models, text helpers and map
 * positioning. Services and view models come from the static Mvx container filled by App in the
 * TestCms constructor, and tests put in their own objects by registering them there
 * (FlakyWebApiClient, RecordingViewDispatcher) or by assigning BlobCache.LocalMachine
 * (StaleCache). Commands that finish asynchronously are awaited through WaitFor, which polls a
 * condition. StaleCache, RecordingTasks and FlakyWebApiClient implement only the members these
 * tests call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Akavache;
using Misania.Core.Api;
using Misania.Core.Api.Client;
using Misania.Core.Helpers;
using Misania.Core.Models;
using Misania.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.WebBrowser;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Xunit;

namespace Misania.Tests
{
	public class CoreTests : TestCms
	{
		/// <summary>
		/// Resolved anew on every use, so it always comes from whatever the container holds at that
		/// moment.
		/// </summary>
		private static IApiClient Client => Mvx.Resolve<IApiClient>();

		[Fact]
		public async Task CacheServesFreshEntriesAndFallsBackToTheLastCopy()
		{
			// Fresh: served from the cache without a request.
			await BlobCache.LocalMachine.InsertObject<IEnumerable<News>>("news", new[] { new News { Id = "cached" } });
			// The request count before the call shows that the cached copy is served without
			// asking the CMS.
			var before = RequestsFor("news");
			Assert.Equal("cached", (await Client.CmsService.GetNewsAsync()).Single().Id);
			Assert.Equal(before, RequestsFor("news"));

			// Not cached: fetched and stored.
			Assert.Equal(3, (await Client.CmsService.GetLocationInfoAsync()).Count());
			// A creation time for "locations" shows that the fetched list was written to the
			// cache.
			Assert.NotNull(await BlobCache.LocalMachine.GetCreatedAt("locations"));

			// Stale and offline: the cached copy.
			var stale = new StaleCache();
			// Every entry in StaleCache reports that it was created a day ago, which the service
			// treats here as too old to serve while online.
			BlobCache.LocalMachine = stale;
			await stale.InsertObject("videos", new List<YouTubeVideo> { new YouTubeVideo("oud", "old", null, TimeSpan.Zero, 1, null) });
			CrossConnectivity.Current.AirplaneMode = true;
			// Offline, the stale copy is returned instead of failing.
			Assert.Equal("old", (await Client.CmsService.GetVideosAsync()).Single().VideoId);

			// Stale and online: refreshed and stored again.
			CrossConnectivity.Current.AirplaneMode = false;
			Assert.Equal(3, (await Client.CmsService.GetVideosAsync()).Count);
			// The refreshed list is written back into the same StaleCache, which now holds all
			// three videos.
			Assert.Equal(3, (await stale.GetObject<List<YouTubeVideo>>("videos")).Count);
		}

		[Fact]
		public async Task TransientCmsFailureIsRetried()
		{
			var flaky = new FlakyWebApiClient(Mvx.Resolve<IWebApiClient>());
			// Replaces the registered web client, so the API client resolved afterwards goes
			// through the wrapper.
			Mvx.RegisterSingleton<IWebApiClient>(flaky);

			var visiting = await Client.CmsService.GetVisitingInfoAsync();

			// Two calls: the first threw a 503 HttpRequestException and the single retry
			// succeeded.
			Assert.Equal(2, flaky.Calls);
			Assert.Contains("Bezoektijden", visiting.ContentHtml);
		}

		[Fact]
		public async Task TipTopIsPostedClearedOrRefused()
		{
			// Cast to reach Shown, which holds the text of the dialog that is currently open.
			var dialogs = (UserDialogsImplementation)UserDialogs.Instance;
			var viewModel = Mvx.IocConstruct<TipTopViewModel>();
			var posted = CmsServer.TipTops.Count;

			// An empty form is refused with a dialog asking for a tip, a top or something else.
			viewModel.SendCommand.Execute(null);
			Assert.Contains("Vul een tip", dialogs.Shown);

			viewModel.Name = "Jan";
			viewModel.Top = "Vriendelijk personeel";
			viewModel.Department = "Cardiologie";
			CrossConnectivity.Current.AirplaneMode = true;
			// Offline, sending fails with a "niet gelukt" dialog and the fields keep their values.
			viewModel.SendCommand.Execute(null);
			Assert.Contains("niet gelukt", dialogs.Shown);
			Assert.Equal("Cardiologie", viewModel.Department);

			CrossConnectivity.Current.AirplaneMode = false;
			viewModel.SendCommand.Execute(null);
			// The online send finishes asynchronously, so the test waits for the thank-you dialog.
			await WaitFor(() => dialogs.Shown.Contains("Bedankt"));
			var tipTop = CmsServer.TipTops.Last();
			Assert.Equal(posted + 1, CmsServer.TipTops.Count);
			Assert.Equal("Vriendelijk personeel", tipTop.GetProperty("Top").GetString());
			// After posting, the name stays while Top and Department are emptied.
			Assert.Equal(("Jan", "", ""), (viewModel.Name, viewModel.Top, viewModel.Department));
		}

		[Fact]
		public void PhoneNumbersAndEmailAddressesAreLinked()
		{
			// Besides the three phone numbers and the address, the text holds a postal code and a
			// year that must not be turned into links.
			var html = "Bel 038 424 50 00, 0522-233333 of +31 (0)38 4245000; post 8025 AB, 2020. Mail info@voorbeeld.nl"
				.HyperLinkPhoneNumberInText().HyperLinkEmailInText();

			Assert.Contains("<a href=\"tel:038 424 50 00\">038 424 50 00</a>", html);
			Assert.Contains("<a href=\"tel:0522-233333\">0522-233333</a>", html);
			Assert.Contains("<a href=\"tel:+31 (0)38 4245000\">+31 (0)38 4245000</a>", html);
			Assert.Contains("<a href=\"mailto:info@voorbeeld.nl\">info@voorbeeld.nl</a>", html);
			// Splitting on "<a " gives one piece more than there are anchors, so exactly four
			// links were made.
			Assert.Equal(4, html.Split("<a ").Length - 1);
		}

		[Fact]
		public async Task VideoTextsShowViewsDurationAndAge()
		{
			var videos = (await Client.CmsService.GetVideosAsync()).Select(v => new VideoItemViewModel(v)).ToList();

			// Under an hour the duration is m:ss, from an hour upward h:mm:ss, and a duration
			// under a minute still shows the leading 0.
			Assert.Equal(new[] { "5:03", "1:05:03", "0:45" }, videos.Select(v => v.Duration));
			// Large view counts are shortened with K and M, while a small count such as 87 is
			// shown as it is.
			Assert.StartsWith("1K weergaven • ", videos[0].ExtraInfo);
			Assert.StartsWith("1M weergaven • ", videos[1].ExtraInfo);
			Assert.StartsWith("87 weergaven • ", videos[2].ExtraInfo);
			// Two and a half hours ago gives "2 uur geleden", so part hours are dropped.
			Assert.Equal("2 uur geleden", DateTime.Now.AddHours(-2.5).ToRelativeDateTimeString());
			// A UTC time is accepted as well as a local one and gives the same kind of text.
			Assert.Equal("3 dagen geleden", DateTime.UtcNow.AddDays(-3).ToRelativeDateTimeString());
			// 400 days ago counts as one year.
			Assert.Equal("1 jaar geleden", DateTime.Now.AddDays(-400).ToRelativeDateTimeString());
		}

		[Fact]
		public async Task NewsIsRebuiltOnlyWhenTheFirstItemChanged()
		{
			var viewModel = Mvx.IocConstruct<NewsViewModel>();
			var rebuilt = 0;
			// Counts only the change notices for AllNewsItems, that is how often the list was
			// rebuilt.
			viewModel.PropertyChanged += (s, e) => rebuilt += e.PropertyName == nameof(viewModel.AllNewsItems) ? 1 : 0;

			viewModel.ReloadCommand.Execute(null);
			await WaitFor(() => rebuilt == 1);
			var items = viewModel.AllNewsItems;
			// Only the first item is flagged as the first item, which selects the header layout
			// for it.
			Assert.Equal(new[] { true, false, false }, items.Select(i => i.IsFirstItem));
			Assert.Equal("https://www.voorbeeldziekenhuis.nl/images/garage.jpg?w=800&h=600", items[0].Image);
			// The date is written in Dutch with a capital on the weekday, using the nl-NL culture
			// set in TestCms.
			Assert.Equal("Dinsdag 3 maart 2020", items[0].PublishDate);

			// IsRefreshing is set as a pull-to-refresh would set it; the reload switches it back
			// off when done.
			viewModel.IsRefreshing = true;
			viewModel.ReloadCommand.Execute(null);
			await WaitFor(() => !viewModel.IsRefreshing);
			// The second reload got the same first item, so the list was not rebuilt and the same
			// instance remains.
			Assert.Equal(1, rebuilt);
			Assert.Same(items, viewModel.AllNewsItems);
		}

		[Fact]
		public void ContactInfoBuildsAddressRouteAndMap()
		{
			// One RecordingTasks object serves both as the web browser and as the phone-call task.
			var browser = new RecordingTasks();
			// Registered so that ShowMapCommand records its request instead of opening a screen.
			var dispatcher = RecordingViewDispatcher.Register();
			ContactInfoViewModel Location(string navigationAddress, string postalCode) => new ContactInfoViewModel(browser, browser,
				new LocationInfo { Address = "Ziekenhuislaan 1", NavigationAddress = navigationAddress, PostalCode = postalCode, City = "Zwolle", PhoneNumber = "038 123 45 67" });

			var zwolle = Location("Parkeerweg 10", "8025 AB");
			Assert.Equal("Ziekenhuislaan 1\n(navigatieadres: Parkeerweg 10)\n8025 AB Zwolle\n038 123 45 67", zwolle.LocationInfo);
			zwolle.RouteButtonClicked.Execute(null);
			// When a navigation address is set, the route uses it instead of the street address,
			// with the space taken out of the postal code.
			Assert.Equal("https://www.google.com/maps/place/Parkeerweg+10+8025AB+Zwolle", browser.Shown);
			zwolle.CallButtonClicked.Execute(null);
			// The number passed to the phone-call task has its spaces removed.
			Assert.Equal("0381234567", browser.Called);

			var other = Location(null, "8262 BA");
			other.RouteButtonClicked.Execute(null);
			// With no navigation address, the route falls back to the street address.
			Assert.Equal("https://www.google.com/maps/place/Ziekenhuislaan+1+8262BA+Zwolle", browser.Shown);
			// All three have the city Zwolle, so whether there is a map follows from the postal
			// code: 8025 AB and 7943 KA have one, 8262 BA has none.
			Assert.Equal((true, true, false), (zwolle.HasMap, Location(null, "7943 KA").HasMap, other.HasMap));

			zwolle.ShowMapCommand.Execute(null);
			Assert.Equal(typeof(MapViewModel), dispatcher.Last.ViewModelType);
			// The map to show travels in the MapInfo parameter of the view model request.
			Assert.Equal(MapType.Zwolle, ((MapInfo)dispatcher.Last.Parameter).SelectedMap);
		}

		[Fact]
		public async Task MapPlacesEachGpsPositionInPixels()
		{
			// Loaded with a MapInfo of 1500x1000 pixels whose corners span latitude 52.70 down to
			// 52.68 and longitude 6.20 to 6.23.
			var map = (MapViewModel)MvxViewModelLoader.LoadViewModel(new MvxViewModelRequest(typeof(MapViewModel), null, new MapInfo
			{
				SelectedMap = MapType.Meppel,
				MapWidth = 1500,
				MapHeight = 1000,
				UpperLeft = new Position(52.70, 6.20),
				LowerRight = new Position(52.68, 6.23)
			}));

			CrossGeolocator.Current.ReportPosition(new Position(52.69, 6.21));
			// Latitude 52.69 lies halfway from 52.70 to 52.68, giving y = 0.5 × 1000 = 500;
			// longitude 6.21 lies a third of the way from 6.20 to 6.23, giving x = 1500 / 3 = 500.
			Assert.Equal((500f, 500f), (map.LocationX, map.LocationY), new PixelComparer());
			CrossGeolocator.Current.ReportPosition(new Position(52.695, 6.2275));
			// (52.70 − 52.695) / 0.02 = 0.25 gives y = 250; (6.2275 − 6.20) / 0.03 ≈ 0.9167 gives
			// x ≈ 1375.
			Assert.Equal((1375f, 250f), (map.LocationX, map.LocationY), new PixelComparer());

			await map.StopListening();
			// Stopping the map must also stop the shared geolocator.
			Assert.False(CrossGeolocator.Current.IsListening);
		}

		/// <summary>
		/// Checks the condition up to 200 times with 50 ms between checks, about ten seconds in
		/// all, then asserts once more so that a timeout fails the test.
		/// </summary>
		internal static async Task WaitFor(Func<bool> condition)
		{
			for (var i = 0; i < 200 && !condition(); i++)
			{
				await Task.Delay(50);
			}
			Assert.True(condition());
		}

		/// <summary>
		/// Treats two pixel positions as equal when both coordinates differ by less than half a
		/// pixel.
		/// </summary>
		private class PixelComparer : IEqualityComparer<(float, float)>
		{
			public bool Equals((float, float) x, (float, float) y) => Math.Abs(x.Item1 - y.Item1) < 0.5 && Math.Abs(x.Item2 - y.Item2) < 0.5;

			/// <summary>
			/// Equality allows a tolerance, so no hash could agree with it; a constant hash makes
			/// every comparison fall through to Equals.
			/// </summary>
			public int GetHashCode((float, float) obj) => 0;
		}

		/// <summary>
		/// Keeps only the last URL shown and the last number called.
		/// </summary>
		private class RecordingTasks : IMvxWebBrowserTask, IMvxPhoneCallTask
		{
			public string Shown { get; private set; }
			public string Called { get; private set; }

			public void ShowWebPage(string url) => Shown = url;

			public void MakePhoneCall(string name, string number) => Called = number;
		}

		private class FlakyWebApiClient : IWebApiClient
		{
			private readonly IWebApiClient _inner;

			public FlakyWebApiClient(IWebApiClient inner) => _inner = inner;

			public int Calls { get; private set; }

			/// <summary>
			/// Only the first GET throws; later GETs and every POST go to the wrapped client.
			/// </summary>
			public Task<TResult> GetAsync<TResult>(Fusillade.Priority priority, string cmsKey)
				=> ++Calls == 1 ? throw new System.Net.Http.HttpRequestException("503") : _inner.GetAsync<TResult>(priority, cmsKey);

			public Task<bool> PostAsync<TContent>(Fusillade.Priority priority, string cmsKey, TContent content)
				=> _inner.PostAsync(priority, cmsKey, content);
		}

		/// <summary>
		/// A cache whose entries are all a day old.
		/// </summary>
		private class StaleCache : IBlobCache
		{
			private readonly Dictionary<string, object> _entries = new Dictionary<string, object>();

			/// <summary>
			/// Missing keys have no creation time; every stored key reports one a day back from
			/// now.
			/// </summary>
			public Task<DateTimeOffset?> GetCreatedAt(string key)
				=> Task.FromResult(_entries.ContainsKey(key) ? DateTimeOffset.Now.AddDays(-1) : (DateTimeOffset?)null);

			/// <summary>
			/// A missing key throws KeyNotFoundException from the dictionary.
			/// </summary>
			public Task<T> GetObject<T>(string key) => Task.FromResult((T)_entries[key]);

			public Task InsertObject<T>(string key, T value)
			{
				_entries[key] = value;
				return Task.CompletedTask;
			}
		}
	}
}
