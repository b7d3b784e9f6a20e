// Stand-in for Android's application model: the main thread, the application with its activity
// stack and packed resources, activities, intents and bundles. Intents for other apps are what the
// phone shows the user; they are kept in Application.SentIntents.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.OS
{
	/// <summary>
	/// The main thread: one loop that runs posted work in order, as the synchronization context
	/// of its thread.
	/// </summary>
	public sealed class Looper : SynchronizationContext
	{
		private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
		private readonly Thread _thread;
		private int _running;

		private Looper()
		{
			_thread = new Thread(Loop) { IsBackground = true, Name = "main" };
			_thread.Start();
		}

		public static Looper MainLooper { get; private set; }

		/// <summary>
		/// When work last ran, or was posted.
		/// </summary>
		public DateTime LastActivity { get; private set; } = DateTime.UtcNow;

		public bool IsIdle => _queue.Count == 0 && _running == 0;

		public bool IsCurrentThread => Thread.CurrentThread == _thread;

		public bool HasQuit => _queue.IsAddingCompleted;

		/// <summary>
		/// Each call starts a new looper and thread and replaces MainLooper, unlike Android, where
		/// preparing the main looper twice throws.
		/// </summary>
		public static Looper PrepareMainLooper() => MainLooper = new Looper();

		public override void Post(SendOrPostCallback d, object state)
		{
			LastActivity = DateTime.UtcNow;
			if (!HasQuit)
			{
				_queue.Add(() => d(state));
			}
		}

		public override void Send(SendOrPostCallback d, object state)
		{
			if (IsCurrentThread)
			{
				d(state);
				return;
			}
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				Post(_ =>
				{
					try
					{
						d(state);
					}
					catch (Exception e)
					{
						error = e;
					}
					done.Set();
				}, null);
				done.Wait();
			}
			if (error != null)
			{
				throw error;
			}
		}

		public void Quit() => _queue.CompleteAdding();

		private void Loop()
		{
			SetSynchronizationContext(this);
			foreach (var action in _queue.GetConsumingEnumerable())
			{
				Interlocked.Increment(ref _running);
				try
				{
					action();
				}
				catch (Exception e)
				{
					// Here the exception is only written out and the loop goes on, unlike Android,
					// where an uncaught main-thread exception ends the app.
					Console.Error.WriteLine($"Uncaught exception on the main thread: {e}");
				}
				LastActivity = DateTime.UtcNow;
				Interlocked.Decrement(ref _running);
			}
		}
	}

	public class Bundle
	{
		public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21,
		O = 26
	}

	public static class Build
	{
		public static class VERSION
		{
			/// <summary>
			/// Fixed at O in this stub, unlike a device, which reports its running API level.
			/// </summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.O;
		}
	}

	public interface IBinder
	{
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name)
		{
		}
	}

	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
		}
	}

	public static class Resource
	{
		public static class Id
		{
			public const int Home = 16908332;
		}
	}
}

namespace Android.Net
{
	public class Uri
	{
		private readonly string _uri;

		private Uri(string uri) => _uri = uri;

		public static Uri Parse(string uriString) => new Uri(uriString);

		public override string ToString() => _uri;
	}
}

namespace Android.Util
{
	public interface IAttributeSet
	{
	}

	public static class Log
	{
		public static int Error(string tag, string msg)
		{
			System.Diagnostics.Debug.WriteLine($"{tag}: {msg}");
			// Always 0 here, unlike Android, where Log.e returns the number of bytes written.
			return 0;
		}
	}
}

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000
	}

	public class Intent
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		public Intent(string action, Android.Net.Uri uri = null)
		{
			Action = action;
			Data = uri;
		}

		public Intent(Context packageContext, Type type)
		{
			Component = type;
		}

		public string Action { get; }
		public Android.Net.Uri Data { get; }
		public Type Component { get; }
		public string Type { get; private set; }
		public ActivityFlags Flags { get; private set; }
		public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

		public Intent SetType(string type)
		{
			// Data is kept here, unlike Android, where setting the type clears any data set
			// before.
			Type = type;
			return this;
		}

		public Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			Extras[name] = value;
			return this;
		}

		public static Intent CreateChooser(Intent target, string title)
		{
			var chooser = new Intent(ActionChooser);
			chooser.Extras["android.intent.extra.INTENT"] = target;
			chooser.Extras[ExtraTitle] = title;
			return chooser;
		}

		public override string ToString()
		{
			var extras = string.Join(" ", Extras.Select(e => $"{e.Key.Split('.').Last()}=[{e.Value}]"));
			return string.Join(" ", new[] { Action, Data?.ToString(), Type, extras }.Where(s => !string.IsNullOrEmpty(s)));
		}
	}

	public abstract class Context
	{
		public const string InputMethodService = "input_method";

		public virtual Android.App.Application ApplicationContext => Android.App.Application.Current;
		public Resources Resources => ApplicationContext.AppResources;
		public AssetManager Assets => ApplicationContext.AppAssets;
		public PackageManager PackageManager => ApplicationContext.AppPackageManager;
		public string PackageName => PackageManager.Manifest.Root.Attribute("package")?.Value;

		public virtual void StartActivity(Intent intent) => ApplicationContext.Start(intent);

		/// <summary>
		/// Only the input method name is known in this stub; any other name gives null, where
		/// Android returns that service.
		/// </summary>
		public object GetSystemService(string name) => name == InputMethodService ? new Views.InputMethods.InputMethodManager() : null;
	}

	public class AssetManager
	{
		/// <summary>
		/// Every open throws in this stub, unlike Android, which opens the packed asset.
		/// </summary>
		public Stream Open(string fileName) => throw new FileNotFoundException(fileName);
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Unspecified,
		Portrait
	}

	public enum LaunchMode
	{
		Multiple,
		SingleTop
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0
	}

	public enum PackageInfoFlags
	{
		None = 0
	}

	public class PackageInfo
	{
		public string VersionName { get; set; }
	}

	/// <summary>
	/// Reads the app's packed Properties/AndroidManifest.xml.
	/// </summary>
	public class PackageManager
	{
		private static readonly XNamespace _android = "http://schemas.android.com/apk/res/android";

		public PackageManager(XDocument manifest) => Manifest = manifest;

		public XDocument Manifest { get; }

		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			// The package name and flags are ignored here; Android throws NameNotFoundException
			// for an unknown package.
			return new PackageInfo { VersionName = Manifest.Root.Attribute(_android + "versionName")?.Value };
		}
	}
}

namespace Android.Content.Res
{
	public class Configuration
	{
	}

	/// <summary>
	/// The app's resources as its build packs them: Resources/{kind}/{name}.{xml,png} embedded in
	/// the app's assembly, named by the constants of its Resource class.
	/// </summary>
	public class Resources
	{
		private readonly Assembly _app;
		private readonly Dictionary<int, (string Kind, string Name)> _names = new Dictionary<int, (string, string)>();

		public Resources(Assembly app)
		{
			_app = app;
			var resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
			foreach (var kind in resource.GetNestedTypes())
			{
				foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
				{
					_names[(int)field.GetRawConstantValue()] = (kind.Name.ToLowerInvariant(), field.Name);
				}
			}
		}

		public string NameOf(int id) => _names.TryGetValue(id, out var name) ? name.Name : null;

		public int IdOf(string kind, string name)
			=> _names.FirstOrDefault(n => n.Value.Kind == kind && string.Equals(n.Value.Name, name, StringComparison.OrdinalIgnoreCase)).Key;

		/// <summary>
		/// Resolves "@string/x", "@layout/x", ... to a string or an id; other text stays as it is.
		/// </summary>
		public string Text(string value)
		{
			if (value == null || !value.StartsWith("@string/"))
			{
				return value;
			}
			return Values("strings").Root.Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == value.Substring(8))?.Value;
		}

		public int Reference(string value)
		{
			var parts = value.TrimStart('@', '+').Split('/');
			return IdOf(parts[0], parts[1]);
		}

		public XDocument Xml(int id)
		{
			var (kind, name) = _names[id];
			return XDocument.Load(Open($"Resources/{kind}/{name}.xml"));
		}

		public XDocument Values(string file) => XDocument.Load(Open($"Resources/values/{file}.xml"));

		/// <summary>
		/// The packed PNG of a drawable or mipmap, any case of its file name.
		/// </summary>
		public Stream Png(int id)
		{
			var (kind, name) = _names[id];
			return Open($"Resources/{kind}/{name}.png");
		}

		public Stream Open(string path)
		{
			var found = _app.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, path, StringComparison.OrdinalIgnoreCase));
			return found == null ? throw new FileNotFoundException(path) : _app.GetManifestResourceStream(found);
		}
	}
}

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public string Theme { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public LaunchMode LaunchMode { get; set; }
	}

	/// <summary>
	/// The running app: its packed resources and manifest, the activity stack, and the intents
	/// sent to other apps.
	/// </summary>
	public class Application : Context
	{
		private readonly List<Activity> _activities = new List<Activity>();

		private Application(Assembly app)
		{
			AppAssembly = app;
			AppResources = new Resources(app);
			AppAssets = new AssetManager();
			AppPackageManager = new PackageManager(XDocument.Load(AppResources.Open("Properties/AndroidManifest.xml")));
		}

		public static Application Current { get; private set; }

		public static Context Context => Current;

		public override Application ApplicationContext => this;

		public Assembly AppAssembly { get; }
		public Resources AppResources { get; }
		public AssetManager AppAssets { get; }
		public PackageManager AppPackageManager { get; }

		public List<Intent> SentIntents { get; } = new List<Intent>();

		public Activity TopActivity => _activities.LastOrDefault();

		public bool HasEnded { get; private set; }

		/// <summary>
		/// Starts the app at its MainLauncher activity.
		/// </summary>
		public static Application Launch(Assembly app)
		{
			Current = new Application(app);
			var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			Current.Start(new Intent(Current, launcher));
			return Current;
		}

		/// <summary>
		/// An activity of the app is created and resumed; SingleTop reuses one on top. The
		/// NoHistory activity below it finishes.
		/// </summary>
		internal void Start(Intent intent)
		{
			if (intent.Component == null)
			{
				// An intent for another app is only recorded here. Android hands it to a matching
				// app or throws ActivityNotFoundException.
				SentIntents.Add(intent);
				return;
			}
			var previous = TopActivity;
			if (previous?.GetType() == intent.Component && intent.Component.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTop)
			{
				// The intent is dropped here, where Android would deliver it to the existing
				// activity's onNewIntent.
				return;
			}
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.Intent = intent;
			_activities.Add(activity);
			// The activity below is neither paused nor stopped here, as it would be on Android.
			activity.Create();
			if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
			{
				previous.Finish();
			}
		}

		internal void Finished(Activity activity)
		{
			_activities.Remove(activity);
			HasEnded = _activities.Count == 0;
		}
	}

	public class Activity : Context
	{
		public Intent Intent { get; internal set; }
		public Window Window { get; } = new Window();
		public Application Application => ApplicationContext;
		public View CurrentFocus => null;
		public View ContentView { get; private set; }
		public bool IsFinishing { get; private set; }

		/// <summary>
		/// What the layout's bindings bind to; MvvmCross activities give their view model.
		/// </summary>
		protected virtual object BindingDataContext => null;

		internal void Create()
		{
			OnCreate(null);
			OnStart();
			OnResume();
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		public virtual void SetContentView(int layoutResID)
		{
			ContentView = LayoutInflater.Inflate(this, layoutResID, BindingDataContext);
		}

		public View FindViewById(int id) => ContentView?.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		public virtual void OnBackPressed() => Finish();

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
		}

		public void Finish()
		{
			if (IsFinishing)
			{
				return;
			}
			IsFinishing = true;
			// Finishing runs at once and never calls OnStop, unlike Android, where finish
			// schedules onPause, onStop and onDestroy.
			OnPause();
			OnDestroy();
			Application.Finished(this);
		}
	}
}
