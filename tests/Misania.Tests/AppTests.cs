/*
 * Drives the whole app through a Phone object: each test starts a Phone, sends it text commands
 * through Do ("tap", "home", "back", "refresh", "gps", "type", "doubletap") and checks the screen
 * text it returns. The TestCms base constructor runs before each test and gives it the Dutch
 * culture, an empty disk cache, the network switched on and a freshly initialized core. The CMS
 * records every request and every posted tip or top, which the tests read through RequestsFor and
 * CmsServer.TipTops. CrossConnectivity and CrossGeolocator are static and shared, so AirplaneMode
 * set in one test stays set until the next test's base constructor switches it off.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using Device;
using Misania.Core.Models;
using Misania.Core.ViewModels;
using MvvmCross.Platform;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Xunit;

namespace Misania.Tests
{
	/// <summary>
	/// Each screen and action from the app's start, on the phone stand-in against the CMS stand-in.
	/// </summary>
	public class AppTests : TestCms
	{
		/// <summary>
		/// The first news item's headline, as it appears in the screen text; its presence shows
		/// that the news list is on screen.
		/// </summary>
		private const string News = "text_headline: Nieuwe & ruimere parkeergarage geopend";

		[Fact]
		public void StartShowsNewsAndTheDrawerMenu()
		{
			using var phone = new Phone();
			var screen = phone.Screen();
			// The screen text has one "name: value" line per view, in view order and joined by
			// newlines, so one Contains can check several neighbouring views together.
			Assert.Contains("activity: MainActivity\ndrawer: closed\ntoolbar: [menu] Nieuws", screen);
			Assert.Contains(News, screen);

			// On the main screen, "home" opens the drawer; the navigation view lists the six
			// sections and marks the current one with [x].
			Assert.Contains("navigation_view: [x] Nieuws | [ ] Video's | [ ] Contact | [ ] Bezoektijden | [ ] Tips & Tops | [ ] Over de app",
				phone.Do("home"));
		}

		[Fact]
		public void NavigationUnwindsToNewsAndBackFinishes()
		{
			using var phone = new Phone();
			Assert.Contains("drawer: open", phone.Do("home"));
			Assert.Contains("drawer: closed\ntoolbar: [menu] Video's", phone.Do("tap nav_video"));
			Assert.Contains("toolbar: [menu] Contact", phone.Do("tap nav_contact"));
			// Back from Contact lands on Nieuws, not on Video's: switching between sections does
			// not stack them, so back from any section returns to news.
			Assert.Contains("toolbar: [menu] Nieuws", phone.Do("back"));
			Assert.Contains("[x] Nieuws | [ ] Video's | [ ] Contact", phone.Do("home"));
			// With the drawer open, back only closes the drawer and the app stays on Nieuws.
			Assert.Contains("drawer: closed\ntoolbar: [menu] Nieuws", phone.Do("back"));

			phone.Do("tap nav_visiting_hours");
			Assert.Contains("toolbar: [menu] Nieuws", phone.Do("tap nav_news"));
			// Back on Nieuws, the first screen, ends the app; Trim drops the whitespace around the
			// screen text.
			Assert.Equal("app: ended", phone.Do("back").Trim());
		}

		[Fact]
		public void NewsListsEveryItemAndRefreshes()
		{
			// Set before the Phone is created, so the app starts without a network and with an
			// empty cache.
			CrossConnectivity.Current.AirplaneMode = true;
			using (var offline = new Phone())
			{
				// Nothing cached and no network: the refresh still ends.
				Assert.Contains("refresher: idle", offline.Do("refresh refresher"));
			}
			// Switched on again so that the next phone loads the news from the CMS.
			CrossConnectivity.Current.AirplaneMode = false;

			using var phone = new Phone();
			var list = phone.Screen();
			// Only item 0 uses the header layout, with imageView1 and text_headline; later items
			// use the row layout, and an item without an image shows the Icon resource.
			Assert.Contains("[0] imageView1: image https://www.voorbeeldziekenhuis.nl/images/garage.jpg?w=800&h=600 | " + News + " | label_date: Dinsdag 3 maart 2020", list);
			Assert.Contains("[1] image_view_row_icon: image https://www.voorbeeldziekenhuis.nl/images/seh-klein.jpg | text_view_title: Spoedeisende hulp verbouwd | label_date: Vrijdag 14 februari 2020", list);
			Assert.Contains("[2] image_view_row_icon: image res:Icon | text_view_title: Vrijwilligers gezocht", list);

			var refreshed = phone.Do("refresh refresher");
			Assert.Contains("refresher: idle", refreshed);
			Assert.Contains(News, refreshed);
		}

		[Fact]
		public void NewsDetailShowsTheItemAndShares()
		{
			using var phone = new Phone();
			// Tapping row 0 opens that item's detail screen, whose toolbar shows a back arrow
			// instead of the menu button.
			var detail = phone.Do("tap my_recycler_view 0");
			Assert.Contains("toolbar: [back] Nieuws\nimageView1: image https://www.voorbeeldziekenhuis.nl/images/garage.jpg?w=800&h=600\n"
				+ "text_view_title: Nieuwe & ruimere parkeergarage geopend\nlabel_date: Dinsdag 3 maart 2020\nbindableWebView: De nieuwe parkeergarage heeft 600 plaatsen.", detail);

			// Delen wraps a plain-text SEND intent carrying the item's web link in an Android
			// chooser titled "Deel via".
			Assert.Contains("intent: android.intent.action.CHOOSER INTENT=[android.intent.action.SEND text/plain TEXT=[https://www.voorbeeldziekenhuis.nl/nieuws/parkeergarage]] TITLE=[Deel via]",
				phone.Do("tap Delen"));
			// On the detail screen, home goes back to the news list, which shows the menu button
			// again.
			Assert.Contains("toolbar: [menu] Nieuws", phone.Do("home"));
			phone.Do("tap my_recycler_view 2");
			Assert.Contains(News, phone.Do("back"));
		}

		[Fact]
		public async Task VideosShowTheirTextsAndOpenYouTube()
		{
			using var phone = new Phone();
			var videos = phone.Do("tap nav_video");
			// Matches is used because the age part depends on today's date, so only its form is
			// checked.
			Assert.Matches("text_duration: 5:03 \\| text_view_title: Rondleiding op de kinderafdeling \\| label_text: 1K weergaven • \\d+ jaar geleden", videos);
			Assert.Contains("text_duration: 1:05:03 | text_view_title: Symposium hartzorg | label_text: 1M weergaven • ", videos);

			Assert.Contains("intent: android.intent.action.VIEW https://www.youtube.com/watch?v=def456UVW", phone.Do("tap my_recycler_view 1"));

			// An empty playlist keeps the loaded videos and ends the refresh.
			await BlobCache.LocalMachine.InsertObject("videos", new List<YouTubeVideo>());
			// The entry was inserted just now, so it counts as fresh and, as CoreTests shows for
			// fresh entries, the refresh reads it from the cache without asking the CMS.
			var refreshed = phone.Do("refresh refresher");
			Assert.Contains("refresher: idle", refreshed);
			Assert.Contains("Symposium hartzorg", refreshed);
		}

		[Fact]
		public void ContactListsLocationsThatCallRouteAndShowMaps()
		{
			using var phone = new Phone();
			var contact = phone.Do("tap nav_contact");
			// Each location shows its address, a navigatieadres line only where one is set, postal
			// code with city, and the phone number; Kampen has no floor map, so its row lacks Toon
			// plattegrond.
			Assert.Contains("[0] label_title: Ziekenhuis Zwolle | label_text: Ziekenhuislaan 1\n(navigatieadres: Parkeerweg 10)\n8025 AB Zwolle\n038 123 45 67 | Bel | Toon route | Toon plattegrond\n"
				+ "  [1] label_title: Ziekenhuis Meppel | label_text: Zorgweg 38\n7943 KA Meppel\n0522-123456 | Bel | Toon route | Toon plattegrond\n"
				+ "  [2] label_title: Polikliniek Kampen | label_text: Hoogelandlaan 4\n8262 BA Kampen\n038 765 43 21 | Bel | Toon route\n", contact);

			// The dialled number drops the spaces: "038 123 45 67" becomes tel:0381234567.
			Assert.Contains("intent: android.intent.action.DIAL tel:0381234567", phone.Do("tap Bel 0"));
			// The route URL joins address, postal code and city with "+", with the space taken out
			// of the postal code: "Hoogelandlaan 4", "8262 BA", "Kampen" give
			// Hoogelandlaan+4+8262BA+Kampen.
			Assert.Contains("intent: android.intent.action.VIEW https://www.google.com/maps/place/Hoogelandlaan+4+8262BA+Kampen", phone.Do("tap Toon route 2"));
		}

		[Fact]
		public void FloorMapPlacesThePinAndZooms()
		{
			using var phone = new Phone();
			phone.Do("tap nav_contact");
			// Row 1 is Meppel; its floor map opens at the image's own size of 1500x1003 pixels.
			Assert.Contains("toolbar: [back] Plattegrond\nimageMap: image map_meppel 1500x1003\n", phone.Do("tap Toon plattegrond 1"));
			// Meppel's corners: 52.691996,6.214097 to 52.688875,6.221694 on 1500x1003 pixels.
			Assert.Contains("imageMap: image bitmap 1500x1003, map_meppel 1500x1003 at (0, 0), map_pin 80x108 at (710, 393)", phone.Do("gps 52.690436 6.2178955"));
			// The midpoint of the corners, 52.690436,6.2178955, lands at pixel (750, 501.5), and
			// the 80x108 pin is drawn 40 left and 108 up from it, at (710, 393), so the pin's
			// bottom centre marks the position; the upper-left corner itself maps to (0, 0) and so
			// puts the pin at (-40, -108).
			Assert.Contains("map_pin 80x108 at (-40, -108)\n", phone.Do("gps 52.691996 6.214097"));
			Assert.Contains("zoom 2x", phone.Do("doubletap imageMap 750 500"));

			// Leaving the map returns to Contact and must stop the GPS listener, which the next
			// assertion checks.
			Assert.Contains("toolbar: [menu] Contact", phone.Do("back"));
			Assert.False(CrossGeolocator.Current.IsListening);
		}

		[Fact]
		public void VisitingHoursLinkPhoneNumbersAndEmail()
		{
			using var phone = new Phone();
			// Links are written into the screen text as the link text followed by its target in
			// brackets, so this checks that both phone numbers and the email address were turned
			// into links.
			Assert.Contains("webviewVisiting: Bezoektijden Dagelijks van 14.00 tot 20.00 uur. Vragen? Bel 038 123 45 67 (tel:038 123 45 67) of 0522-123456 (tel:0522-123456), "
				+ "of mail naar bezoek@voorbeeldziekenhuis.nl (mailto:bezoek@voorbeeldziekenhuis.nl).", phone.Do("tap nav_visiting_hours"));
		}

		[Fact]
		public void TipsAndTopsAreSentAndTheMessageCleared()
		{
			using var phone = new Phone();
			phone.Do("tap nav_tips_tops");
			// Counted before sending, to prove that the empty form posts nothing.
			var posted = CmsServer.TipTops.Count;
			Assert.Contains("dialog: Tips & Tops: Vul een tip, een top of iets anders in.", phone.Do("tap button_send"));
			Assert.Equal(posted, CmsServer.TipTops.Count);

			// Each entry names the field and its value: "type editText" + "Name Jan" gives the
			// command "type editTextName Jan".
			foreach (var field in new[] { "Name Jan", "Phone 06-12345678", "Email jan@voorbeeld.nl", "Department Cardiologie", "InputDate 3-3-2020", "Tip Meer parkeerplaatsen", "Else Prima koffie" })
			{
				phone.Do("type editText" + field);
			}
			var sent = phone.Do("tap button_send");

			Assert.Contains("dialog: Tips & Tops: Bedankt voor je bericht!", sent);
			// After a successful send, name, phone and email are kept, while department, date and
			// every message field are emptied.
			Assert.Contains("editTextName: Jan\neditTextPhone: 06-12345678\neditTextEmail: jan@voorbeeld.nl\neditTextDepartment: \neditTextInputDate: \neditTextTip: \neditTextTop: \neditTextElse: \n", sent);
			var tipTop = CmsServer.TipTops.Last();
			// The text typed into editTextElse is posted under the property SomethingElse.
			Assert.Equal(("Jan", "Cardiologie", "3-3-2020", "Meer parkeerplaatsen", "Prima koffie"), (tipTop.GetProperty("Name").GetString(),
				tipTop.GetProperty("Department").GetString(), tipTop.GetProperty("InputDate").GetString(), tipTop.GetProperty("Tip").GetString(), tipTop.GetProperty("SomethingElse").GetString()));
		}

		[Fact]
		public void AboutShowsTheLinkedTextAndVersion()
		{
			using var phone = new Phone();
			var about = phone.Do("tap nav_over_de_app");
			Assert.Contains("toolbar: [menu] Over de app", about);
			Assert.Contains("Bel +31 (0)38 1234567 (tel:+31 (0)38 1234567) of mail app@voorbeeldziekenhuis.nl (mailto:app@voorbeeldziekenhuis.nl). Versie 1.0\n", about);
		}

		[Fact]
		public void ContentIsCachedAcrossRestartsAndShownOffline()
		{
			// The first phone fetches the news at start and the videos when they are opened;
			// disposing it ends that phone.
			using (var phone = new Phone())
			{
				phone.Do("tap nav_video");
			}
			// Request counts after the first run, to compare with the counts after a restart.
			var fetched = (RequestsFor("news"), RequestsFor("videos"));
			using (var phone = new Phone())
			{
				Assert.Contains("Symposium hartzorg", phone.Do("tap nav_video"));
			}
			// The second phone uses the same disk cache, because the cache is created once per
			// test in the base constructor, so no new requests reach the CMS.
			Assert.Equal(fetched, (RequestsFor("news"), RequestsFor("videos")));

			// With the network off, a third phone still shows both news and videos from that
			// cache.
			CrossConnectivity.Current.AirplaneMode = true;
			using var offline = new Phone();
			Assert.Contains(News, offline.Screen());
			Assert.Contains("Symposium hartzorg", offline.Do("tap nav_video"));
		}

		[Fact]
		public void MoreMenuShowsVideosTipsAndAbout()
		{
			using var phone = new Phone();
			// Built straight from the IoC container rather than through a screen; its commands
			// still navigate the running phone, and "screen" only reads the current screen.
			var more = Mvx.IocConstruct<MoreViewModel>();
			// Zip pairs the menu items with the three expected titles in order.
			foreach (var (item, title) in more.MoreMenuItems.Zip(new[] { "Video's", "Tips & Tops", "Over de app" }))
			{
				Assert.Equal(title, item.Title);
				more.MenuItemItemSelectedCommand.Execute(item);
				Assert.Contains($"toolbar: [menu] {title}", phone.Do("screen"));
			}
		}
	}
}
