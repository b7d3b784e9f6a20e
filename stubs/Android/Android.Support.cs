// Stand-in for the Android support libraries: fragments and their manager, the drawer, the app
// bar, the navigation view and the recycler view.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
	public class Fragment
	{
		public FragmentActivity Activity { get; internal set; }
		public Resources Resources => Activity.Resources;
		public string Tag { get; internal set; }
		public bool RetainInstance { get; set; }
		public global::Android.Views.View View { get; internal set; }
		internal int ContainerId { get; set; }

		public virtual global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

		public virtual void OnActivityCreated(Bundle savedInstanceState)
		{
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}
	}

	/// <summary>
	/// Transactions and pops are queued and run on the main thread after the current work, in
	/// order, as on Android.
	/// </summary>
	public class FragmentManager
	{
		private readonly FragmentActivity _activity;
		private readonly List<Fragment> _fragments = new List<Fragment>();
		private readonly List<(Fragment Added, List<Fragment> Removed)> _backStack = new List<(Fragment, List<Fragment>)>();

		internal FragmentManager(FragmentActivity activity) => _activity = activity;

		public IList<Fragment> Fragments => _fragments.ToList();

		public int BackStackEntryCount => _backStack.Count;

		public Fragment FindFragmentById(int id) => _fragments.LastOrDefault(f => f.ContainerId == id);

		public void PopBackStack() => Enqueue(() =>
		{
			if (_backStack.Count == 0)
			{
				return;
			}
			var (added, removed) = _backStack.Last();
			_backStack.RemoveAt(_backStack.Count - 1);
			Remove(added);
			added.OnDestroy();
			removed.ForEach(Add);
		});

		/// <summary>
		/// Replaces what the container holds; without the back stack the replaced fragments are
		/// destroyed.
		/// </summary>
		public void Replace(int containerId, Fragment fragment, string tag, bool addToBackStack) => Enqueue(() =>
		{
			var removed = _fragments.Where(f => f.ContainerId == containerId).ToList();
			removed.ForEach(Remove);
			if (!addToBackStack)
			{
				removed.ForEach(f => f.OnDestroy());
			}
			fragment.ContainerId = containerId;
			fragment.Tag = tag;
			Add(fragment);
			if (addToBackStack)
			{
				_backStack.Add((fragment, removed));
			}
		});

		private void Add(Fragment fragment)
		{
			var container = _activity.FindViewById<ViewGroup>(fragment.ContainerId);
			fragment.Activity = _activity;
			_fragments.Add(fragment);
			fragment.View = fragment.OnCreateView(new LayoutInflater(), container, null);
			// Android lets a fragment return a null view, and throws a clear error when no view
			// has the container id. Here either case ends in a null reference.
			container.AddView(fragment.View);
			fragment.OnActivityCreated(null);
			fragment.OnStart();
			fragment.OnResume();
		}

		private void Remove(Fragment fragment)
		{
			_fragments.Remove(fragment);
			fragment.View?.Parent?.RemoveView(fragment.View);
			fragment.View = null;
		}

		private void Enqueue(Action transaction)
		{
			Looper.MainLooper.Post(_ =>
			{
				if (!_activity.IsFinishing)
				{
					transaction();
				}
			}, null);
		}
	}

	public class FragmentActivity : Activity
	{
		public FragmentActivity()
		{
			SupportFragmentManager = new FragmentManager(this);
		}

		public FragmentManager SupportFragmentManager { get; }

		public override void OnBackPressed()
		{
			if (SupportFragmentManager.BackStackEntryCount > 0)
			{
				SupportFragmentManager.PopBackStack();
			}
			else
			{
				Finish();
			}
		}
	}
}

namespace Android.Support.V7.App
{
	public class ActionBar
	{
		private readonly V7.Widget.Toolbar _toolbar;

		internal ActionBar(V7.Widget.Toolbar toolbar) => _toolbar = toolbar;

		/// <summary>
		/// This is empty here, so the title stays as it is. The Android action bar shows or hides
		/// it.
		/// </summary>
		public void SetDisplayShowTitleEnabled(bool showTitle)
		{
		}

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => _toolbar.NavigationIcon = showHomeAsUp ? "back" : null;
	}

	public class AppCompatActivity : V4.App.FragmentActivity
	{
		public ActionBar SupportActionBar { get; private set; }
		public V7.Widget.Toolbar SupportToolbar { get; private set; }

		public void SetSupportActionBar(V7.Widget.Toolbar toolbar)
		{
			SupportToolbar = toolbar;
			SupportActionBar = new ActionBar(toolbar);
		}
	}
}

namespace Android.Support.V4.Widget
{
	public class DrawerLayout : ViewGroup
	{
		private readonly List<IDrawerListener> _listeners = new List<IDrawerListener>();

		public DrawerLayout(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public bool IsOpen { get; private set; }

		/// <summary>
		/// The drawer is the last child.
		/// </summary>
		public global::Android.Views.View Drawer => GetChildAt(ChildCount - 1);

		public void AddDrawerListener(IDrawerListener listener) => _listeners.Add(listener);

		public void RemoveDrawerListener(IDrawerListener listener) => _listeners.Remove(listener);

		/// <summary>
		/// The gravity is ignored and the one drawer's state is returned. Android asks the drawer
		/// at that gravity.
		/// </summary>
		public bool IsDrawerOpen(int drawerGravity) => IsOpen;

		public void OpenDrawer(int gravity)
		{
			IsOpen = true;
			// Listeners hear of the opening at once, and the gravity is ignored. Android notifies
			// them after the slide animation settles.
			_listeners.ForEach(l => l.OnDrawerOpened(Drawer));
		}

		public void CloseDrawers()
		{
			// The drawer closes at once without telling any listener. Android reports the close
			// when the drawer settles.
			IsOpen = false;
		}

		public interface IDrawerListener
		{
			void OnDrawerOpened(global::Android.Views.View drawerView);
		}
	}
}

namespace Android.Support.V4.View
{
	public static class GravityCompat
	{
		public const int Start = 8388611;
	}

	public class ViewPager : ViewGroup
	{
		public ViewPager(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}
	}
}

namespace Android.Support.V4.Content
{
	public static class ContextCompat
	{
		/// <summary>
		/// Every resource is read as a bitmap here. Android returns whatever kind of drawable the
		/// resource defines.
		/// </summary>
		public static Drawable GetDrawable(Context context, int id)
			=> new BitmapDrawable(BitmapFactory.DecodeResource(context.Resources, id));
	}
}

namespace Android.Support.V4.Graphics.Drawable
{
	/// <summary>
	/// Named only by a using of the app.
	/// </summary>
	public static class DrawableCompat
	{
	}
}

namespace Android.Support.V7.View.Menu
{
	/// <summary>
	/// Named only by a using of the app.
	/// </summary>
	public class MenuBuilder
	{
	}
}

namespace Android.Support.V7.Widget
{
	public class Toolbar : ViewGroup
	{
		public Toolbar(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		/// <summary>
		/// "menu" (the drawer toggle), "back" (home as up) or none.
		/// </summary>
		public string NavigationIcon { get; set; }
	}

	public class RecyclerView : ViewGroup
	{
		public RecyclerView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public class ItemDecoration
		{
			public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
			{
			}
		}

		public new class LayoutParams : MarginLayoutParams
		{
		}

		public class State
		{
		}
	}
}

namespace Android.Support.Design.Widget
{
	public class NavigationView : FrameLayout
	{
		public NavigationView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public Views.Menu Menu { get; } = new Views.Menu();

		public IOnNavigationItemSelectedListener Listener { get; private set; }

		public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => Listener = listener;

		public interface IOnNavigationItemSelectedListener
		{
			bool OnNavigationItemSelected(IMenuItem item);
		}
	}

	public class FloatingActionButton : ImageView
	{
		public FloatingActionButton(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}
	}
}
