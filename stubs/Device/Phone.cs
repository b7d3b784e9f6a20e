// Stand-in for the phone: runs the app's MainLauncher activity on a main thread with the phone's
// language (nl-NL), performs a user's actions and describes the screen once the app is idle.
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Acr.UserDialogs;
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.RecyclerView;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace Device
{
	public sealed class Phone : IDisposable
	{
		private static readonly NetworkActivity _network = new NetworkActivity();
		private Application _application;

		public Phone()
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("nl-NL");
			var app = Assembly.Load("Misania.Droid");
			ApplyEnvironment(app);
			var looper = Looper.PrepareMainLooper();
			looper.Send(_ => _application = Application.Launch(app), null);
			WaitUntilIdle();
		}

		public bool HasEnded => _application.HasEnded;

		/// <summary>
		/// tap ID|TEXT [N], type ID TEXT, home, back, refresh ID, gps LAT LON, doubletap ID X Y,
		/// screen.
		/// </summary>
		public string Do(string action)
		{
			var words = action.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				Looper.MainLooper.Send(_ => Act(words), null);
			}
			catch (Exception e)
			{
				return $"error: {e.Message}";
			}
			WaitUntilIdle();
			return Screen();
		}

		public string Screen()
		{
			var screen = new StringBuilder();
			Looper.MainLooper.Send(_ => Describe(screen), null);
			return screen.ToString();
		}

		/// <summary>
		/// On Android, quitting the main looper is refused with an IllegalStateException.
		/// </summary>
		public void Dispose() => Looper.MainLooper.Quit();

		private void Act(string[] words)
		{
			var top = _application.TopActivity;
			switch (words[0])
			{
				case "tap" when int.TryParse(words.Last(), out var n) && words.Length > 2:
					Tap(string.Join(" ", words.Skip(1).SkipLast(1)), n);
					break;
				case "tap":
					Tap(string.Join(" ", words.Skip(1)), 0);
					break;
				case "type":
					Find<EditText>(words[1]).Text = string.Join(" ", words.Skip(2));
					break;
				case "home":
					top.OnOptionsItemSelected(new Android.Views.MenuItem(Android.Resource.Id.Home));
					break;
				case "back":
					top.OnBackPressed();
					break;
				case "refresh":
					var refresher = Find<MvxSwipeRefreshLayout>(words[1]);
					refresher.Refreshing = true;
					refresher.RefreshCommand?.Execute(null);
					break;
				case "gps":
					CrossGeolocator.Current.ReportPosition(new Position(double.Parse(words[1], CultureInfo.InvariantCulture), double.Parse(words[2], CultureInfo.InvariantCulture)));
					break;
				case "doubletap":
					var view = Find<View>(words[1]);
					var (x, y) = (float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
					// The view gets two down events and no up event here, whereas a finger on
					// Android gives a down and then an up for each tap.
					view.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, 0));
					view.OnTouchEvent(MotionEvent.Obtain(100, 100, MotionEventActions.Down, x, y, 0));
					break;
				case "screen":
					break;
				default:
					throw new InvalidOperationException($"unknown action {words[0]}");
			}
		}

		/// <summary>
		/// A list's item N, a drawer menu item, or the Nth shown view with that id or text.
		/// </summary>
		private void Tap(string target, int n)
		{
			var id = _application.Resources.IdOf("id", target);
			var navigation = AllViews(_application.TopActivity.ContentView, false).OfType<NavigationView>()
				.FirstOrDefault(v => id != 0 && v.Menu.FindItem(id) != null);
			if (navigation != null)
			{
				navigation.Listener.OnNavigationItemSelected(navigation.Menu.FindItem(id));
				return;
			}
			var matches = AllViews(_application.TopActivity.ContentView, true)
				.Where(v => id != 0 ? v.Id == id : (v as TextView)?.Text == target).ToList();
			if (matches.Count == 0)
			{
				throw new InvalidOperationException($"nothing shown as {target}");
			}
			if (matches[0] is MvxRecyclerView list)
			{
				list.PerformItemClick(n);
			}
			else
			{
				matches[n].PerformClick();
			}
		}

		private T Find<T>(string idName) where T : View
		{
			var id = _application.Resources.IdOf("id", idName);
			return AllViews(_application.TopActivity.ContentView, true).OfType<T>().FirstOrDefault(v => v.Id == id)
				?? throw new InvalidOperationException($"no {typeof(T).Name} {idName} shown");
		}

		/// <summary>
		/// The view tree, depth first; shown views only (a closed drawer hides its drawer) when
		/// asked.
		/// </summary>
		private static IEnumerable<View> AllViews(View view, bool shownOnly)
		{
			if (view == null || shownOnly && view.Visibility != ViewStates.Visible)
			{
				yield break;
			}
			yield return view;
			if (view is ViewGroup group)
			{
				foreach (var child in group.Children)
				{
					if (shownOnly && group is DrawerLayout drawer && child == drawer.Drawer && !drawer.IsOpen)
					{
						continue;
					}
					foreach (var descendant in AllViews(child, shownOnly))
					{
						yield return descendant;
					}
				}
			}
		}

		private void Describe(StringBuilder screen)
		{
			var top = _application.TopActivity;
			if (top == null)
			{
				screen.AppendLine("app: ended");
			}
			else
			{
				screen.AppendLine($"activity: {top.GetType().Name}");
				if (top.ContentView is DrawerLayout drawerLayout)
				{
					screen.AppendLine($"drawer: {(drawerLayout.IsOpen ? "open" : "closed")}");
				}
				var toolbar = (top as AppCompatActivity)?.SupportToolbar;
				if (toolbar != null)
				{
					screen.AppendLine($"toolbar: [{toolbar.NavigationIcon}] {AllViews(toolbar, true).OfType<TextView>().FirstOrDefault()?.Text}");
				}
				foreach (var view in AllViews(top.ContentView, true).Where(v => v.Id != 0 && !(v is Toolbar) && !InToolbarOrList(v)))
				{
					var text = Describe(view);
					if (text != null)
					{
						screen.AppendLine($"{_application.Resources.NameOf(view.Id)}: {text}");
					}
				}
			}
			var dialogs = (UserDialogsImplementation)UserDialogs.Instance;
			if (dialogs.Shown != null)
			{
				screen.AppendLine($"dialog: {dialogs.Shown}");
				dialogs.Dismiss();
			}
			foreach (var intent in _application.SentIntents)
			{
				screen.AppendLine($"intent: {intent}");
			}
			_application.SentIntents.Clear();
		}

		/// <summary>
		/// The toolbar is shown in the header and a list's items under the list.
		/// </summary>
		private static bool InToolbarOrList(View view)
		{
			for (var parent = view.Parent; parent != null; parent = parent.Parent)
			{
				if (parent is Toolbar || parent is MvxRecyclerView)
				{
					return true;
				}
			}
			return false;
		}

		private static string Describe(View view)
		{
			switch (view)
			{
				case MvxRecyclerView list:
					return string.Concat(list.Children.Select((item, i) => $"\n  [{i}] " + string.Join(" | ",
						AllViews(item, true).Where(v => !(v is ViewGroup) && !string.IsNullOrEmpty(Describe(v)))
						.Select(v => v.Id == 0 ? Describe(v) : $"{v.Context.Resources.NameOf(v.Id)}: {Describe(v)}"))));
				case TextView textView:
					return textView.Text;
				case MvxImageView imageView:
					return $"image {imageView.ImageUrl}";
				case ImageView imageView:
					var values = new float[9];
					imageView.ImageMatrix.GetValues(values);
					var zoom = values[0] == 1 ? "" : $", zoom {values[0]}x";
					return $"image {(imageView.Drawable as Android.Graphics.Drawables.BitmapDrawable)?.Bitmap}{zoom}";
				case WebView webView:
					return HtmlAsText(webView.Html);
				case NavigationView navigation:
					return string.Join(" | ", navigation.Menu.Items.Select(i => $"[{(i.IsChecked ? "x" : " ")}] {i.TitleFormatted}"));
				case MvxSwipeRefreshLayout refresher:
					return refresher.Refreshing ? "refreshing" : "idle";
				default:
					return null;
			}
		}

		/// <summary>
		/// The page's text, with each link's target after its text.
		/// </summary>
		private static string HtmlAsText(string html)
		{
			if (html == null)
			{
				return "";
			}
			html = Regex.Replace(html, "<(head|style)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			html = Regex.Replace(html, "<a [^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", "$2 ($1)", RegexOptions.Singleline);
			html = Regex.Replace(html, "<[^>]*>", " ");
			return Regex.Replace(WebUtility.HtmlDecode(html), "\\s+", " ").Trim();
		}

		private void WaitUntilIdle()
		{
			var deadline = DateTime.UtcNow.AddSeconds(20);
			while (DateTime.UtcNow < deadline)
			{
				Thread.Sleep(50);
				var lastActivity = new[] { Looper.MainLooper.LastActivity, _network.LastActivity }.Max();
				if (Looper.MainLooper.IsIdle && _network.InFlight == 0 && ThreadPool.PendingWorkItemCount == 0
					&& DateTime.UtcNow - lastActivity > TimeSpan.FromMilliseconds(700))
				{
					return;
				}
			}
		}

		/// <summary>
		/// Sets the app's AndroidEnvironment variables that are not set already.
		/// </summary>
		private static void ApplyEnvironment(Assembly app)
		{
			using var reader = new StreamReader(app.GetManifestResourceStream("Properties/AndroidEnvironment.txt"));
			foreach (var pair in reader.ReadToEnd().Split('\n').Select(l => l.Trim().Split('=', 2)).Where(p => p.Length == 2))
			{
				if (Environment.GetEnvironmentVariable(pair[0]) == null)
				{
					Environment.SetEnvironmentVariable(pair[0], pair[1]);
				}
			}
		}

		/// <summary>
		/// Counts the HTTP requests in flight, as the phone's network indicator.
		/// </summary>
		private sealed class NetworkActivity : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
		{
			private int _inFlight;

			public NetworkActivity() => DiagnosticListener.AllListeners.Subscribe(this);

			public int InFlight => _inFlight;

			public DateTime LastActivity { get; private set; } = DateTime.UtcNow;

			public void OnNext(DiagnosticListener listener)
			{
				if (listener.Name == "HttpHandlerDiagnosticListener")
				{
					listener.Subscribe(this);
				}
			}

			public void OnNext(KeyValuePair<string, object> e)
			{
				if (e.Key == "System.Net.Http.HttpRequestOut.Start")
				{
					Interlocked.Increment(ref _inFlight);
				}
				else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
				{
					Interlocked.Decrement(ref _inFlight);
				}
				LastActivity = DateTime.UtcNow;
			}

			public void OnCompleted()
			{
			}

			public void OnError(Exception error)
			{
			}
		}
	}
}
