// Stand-in for MvvmCross.Droid, its support packages and its binding: the setup run by the
// splash screen, the fragments presenter, MvvmCross activities and fragments, the recycler and
// refresh views, the PhoneCall, WebBrowser plugins' Android tasks and local:MvxBind bindings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.UI;

namespace MvvmCross.Platform.Droid
{
	public interface IMvxAndroidGlobals
	{
		Context ApplicationContext { get; }
	}
}

namespace MvvmCross.Platform.Droid.Platform
{
	public interface IMvxAndroidCurrentTopActivity
	{
		Activity Activity { get; }
	}
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
	public interface IMvxTargetBindingFactoryRegistry
	{
	}

	public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
	{
	}
}

namespace MvvmCross.Binding.BindingContext
{
	public interface IMvxBindingContextOwner
	{
		object DataContext { get; }
	}
}

namespace MvvmCross.Binding.Droid
{
	/// <summary>
	/// Registers the value converters of the app's assembly by name.
	/// </summary>
	public class MvxAndroidBindingBuilder
	{
		public virtual void DoRegistration(Assembly app) => MvxValueConverterRegistry.Fill(app);
	}

	/// <summary>
	/// Applies "Target Source[, Converter=Name][, ConverterParameter=Value]; ..." to a view: one
	/// way from the data context, two way for edit texts, commands for Click.
	/// </summary>
	public static class MvxBinder
	{
		public static void Bind(View view, object dataContext, string description)
		{
			foreach (var binding in description.Split(';').Select(b => b.Trim()).Where(b => b.Length > 0))
			{
				var target = binding.Substring(0, binding.IndexOf(' ')).Trim();
				var parts = binding.Substring(target.Length).Split(',').Select(p => p.Trim()).ToList();
				var source = parts[0];
				string Option(string name) => parts.Skip(1).FirstOrDefault(p => p.StartsWith(name + "="))?.Substring(name.Length + 1).Trim('\'', '"');
				var converter = Option("Converter") == null ? null : MvxValueConverterRegistry.Converters[Option("Converter")];
				var parameter = Option("ConverterParameter");

				if (target == "Click")
				{
					// Execute runs without asking CanExecute. MvvmCross's click binding checks
					// CanExecute first and reflects its changes in the view's enabled state.
					view.Click += (s, e) => (Read(dataContext, source) as ICommand)?.Execute(null);
					continue;
				}
				var property = view.GetType().GetProperty(target) ?? throw new InvalidOperationException($"{view.GetType().Name} has no {target}");
				void Update()
				{
					var value = Read(dataContext, source);
					if (converter != null)
					{
						value = converter.Convert(value, property.PropertyType, parameter, CultureInfo.CurrentUICulture);
					}
					property.SetValue(view, Coerce(value, property.PropertyType));
				}
				Update();
				if (dataContext is INotifyPropertyChanged notifying)
				{
					notifying.PropertyChanged += (s, e) =>
					{
						// Only changes to the path's first property are heard, so a nested
						// object's own notifications do not update the view. MvvmCross listens
						// along the whole path.
						if (e.PropertyName == source.Split('.')[0])
						{
							Update();
						}
					};
				}
				if (view is EditText editText && target == "Text")
				{
					// The text is written back using the whole path as one property name, and
					// without ConvertBack. MvvmCross follows the path and converts back.
					editText.AfterTextChanged += (s, e) => dataContext.GetType().GetProperty(source).SetValue(dataContext, editText.Text);
				}
			}
		}

		private static object Read(object dataContext, string path)
		{
			return path.Split('.').Aggregate(dataContext, (o, name) => o?.GetType().GetProperty(name)?.GetValue(o));
		}

		private static object Coerce(object value, Type type)
		{
			if (type == typeof(ViewStates) && value is MvxVisibility visibility)
			{
				return visibility == MvxVisibility.Visible ? ViewStates.Visible : ViewStates.Gone;
			}
			if (type == typeof(ViewStates) && value is bool visible)
			{
				return visible ? ViewStates.Visible : ViewStates.Gone;
			}
			return type == typeof(string) ? value?.ToString() : value;
		}
	}
}

namespace MvvmCross.Binding.Droid.BindingContext
{
	public static class MvxBindingContextOwnerExtensions
	{
		public static View BindingInflate(this MvxFragment fragment, int resourceId, ViewGroup viewGroup)
		{
			// The view group argument is not used. MvvmCross hands it to the inflater.
			return LayoutInflater.Inflate(fragment.Activity, resourceId, fragment.DataContext);
		}
	}
}

namespace MvvmCross.Binding.Droid.Views
{
	public class MvxImageView : ImageView
	{
		public MvxImageView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public string ImageUrl { get; set; }
	}
}

namespace MvvmCross.Droid.Shared.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public class MvxFragmentAttribute : Attribute
	{
		public MvxFragmentAttribute(Type parentActivityViewModelType, int fragmentContentId, bool addToBackStack = false)
		{
			ParentActivityViewModelType = parentActivityViewModelType;
			FragmentContentId = fragmentContentId;
			AddToBackStack = addToBackStack;
		}

		public Type ParentActivityViewModelType { get; }
		public int FragmentContentId { get; }
		public bool AddToBackStack { get; }
	}
}

namespace MvvmCross.Droid.Views
{
	public interface IMvxAndroidViewPresenter
	{
		void Show(MvxViewModelRequest request);
	}

	/// <summary>
	/// Runs the app's Setup when created, then starts the registered app start.
	/// </summary>
	public class MvxSplashScreenActivity : Activity
	{
		private readonly int _resourceId;

		public MvxSplashScreenActivity(int resourceId)
		{
			_resourceId = resourceId;
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(_resourceId);
			var setupType = GetType().Assembly.GetTypes().First(t => typeof(Platform.MvxAndroidSetup).IsAssignableFrom(t));
			((Platform.MvxAndroidSetup)Activator.CreateInstance(setupType, ApplicationContext)).Initialize();
			Looper.MainLooper.Post(_ => Mvx.Resolve<IMvxAppStart>().Start(), null);
		}
	}
}

namespace MvvmCross.Droid.Platform
{
	/// <summary>
	/// MvvmCross's start-up order: first chance, trace, platform services, the app, the
	/// presenter, target factories, binding builder, then the plugins' bootstrap actions.
	/// </summary>
	public abstract class MvxAndroidSetup : IMvxAndroidGlobals, IMvxAndroidCurrentTopActivity, IMvxMainThreadDispatcher, IMvxViewDispatcher
	{
		private IMvxAndroidViewPresenter _presenter;

		protected MvxAndroidSetup(Context applicationContext)
		{
			ApplicationContext = applicationContext;
		}

		public Context ApplicationContext { get; }

		public Activity Activity => Application.Current.TopActivity;

		protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { typeof(View).Assembly, GetType().Assembly };

		public void Initialize()
		{
			Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
			Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(this);
			InitializeFirstChance();
			Mvx.RegisterSingleton(CreateDebugTrace());
			InitializePlatformServices();
			var app = CreateApp();
			app.Initialize();
			Mvx.RegisterSingleton(app);
			_presenter = CreateViewPresenter();
			Mvx.RegisterSingleton<IMvxViewDispatcher>(this);
			FillTargetFactories(new Binding.Bindings.Target.Construction.MvxTargetBindingFactoryRegistry());
			CreateBindingBuilder().DoRegistration(GetType().Assembly);
			foreach (var bootstrap in GetType().Assembly.GetTypes().Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && !t.IsAbstract))
			{
				((IMvxBootstrapAction)Activator.CreateInstance(bootstrap)).Run();
			}
		}

		protected virtual void InitializeFirstChance()
		{
		}

		protected abstract IMvxApplication CreateApp();

		protected abstract IMvxTrace CreateDebugTrace();

		protected abstract IMvxAndroidViewPresenter CreateViewPresenter();

		protected virtual void InitializePlatformServices()
		{
			Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(this);
		}

		protected virtual void FillTargetFactories(Binding.Bindings.Target.Construction.IMvxTargetBindingFactoryRegistry registry)
		{
		}

		protected virtual Binding.Droid.MvxAndroidBindingBuilder CreateBindingBuilder() => new Binding.Droid.MvxAndroidBindingBuilder();

		public bool RequestMainThreadAction(Action action)
		{
			if (Looper.MainLooper.IsCurrentThread || Looper.MainLooper.HasQuit)
			{
				action();
			}
			else
			{
				Looper.MainLooper.Post(_ => action(), null);
			}
			return true;
		}

		public bool ShowViewModel(MvxViewModelRequest request)
		{
			return RequestMainThreadAction(() => _presenter.Show(request));
		}
	}
}

namespace MvvmCross.Droid.Shared.Presenter
{
	/// <summary>
	/// Shows a view model's fragment, as its [MvxFragment] says, in the activity that hosts the
	/// parent view model, starting that activity when it is not on top.
	/// </summary>
	public class MvxFragmentsPresenter : IMvxAndroidViewPresenter
	{
		private readonly List<Type> _types;

		public MvxFragmentsPresenter(IEnumerable<Assembly> androidViewAssemblies)
		{
			_types = androidViewAssemblies.Distinct().SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract).ToList();
		}

		public void Show(MvxViewModelRequest request)
		{
			if (FragmentFor(request.ViewModelType) != null)
			{
				ShowFragment(request);
			}
			else
			{
				Application.Current.StartActivity(new Intent(Application.Current, ViewFor(request.ViewModelType, typeof(MvxCachingFragmentCompatActivity))));
			}
		}

		public Type FragmentFor(Type viewModelType) => ViewFor(viewModelType, typeof(MvxFragment));

		protected virtual void ShowFragment(MvxViewModelRequest request)
		{
			var attribute = FragmentFor(request.ViewModelType).GetCustomAttribute<MvxFragmentAttribute>();
			var host = ViewFor(attribute.ParentActivityViewModelType, typeof(MvxCachingFragmentCompatActivity));
			if (Application.Current.TopActivity?.GetType() != host)
			{
				Application.Current.StartActivity(new Intent(Application.Current, host));
			}
			var bundle = new Bundle();
			bundle.Values["request"] = request;
			((MvxCachingFragmentCompatActivity)Application.Current.TopActivity)
				.ShowFragment(request.ViewModelType.FullName, attribute.FragmentContentId, bundle);
		}

		/// <summary>
		/// The view whose generic base names the view model, as MvxFragment&lt;TViewModel&gt; does.
		/// </summary>
		private Type ViewFor(Type viewModelType, Type viewBase)
		{
			return _types.Where(viewBase.IsAssignableFrom).FirstOrDefault(t => ViewModelOf(t) == viewModelType);
		}

		private static Type ViewModelOf(Type view)
		{
			for (var type = view; type != null; type = type.BaseType)
			{
				var argument = type.IsGenericType ? type.GetGenericArguments().FirstOrDefault(a => typeof(IMvxViewModel).IsAssignableFrom(a)) : null;
				if (argument != null)
				{
					return argument;
				}
			}
			return null;
		}
	}
}

namespace MvvmCross.Droid.Support.V4
{
	public abstract class MvxFragment : Android.Support.V4.App.Fragment, Binding.BindingContext.IMvxBindingContextOwner
	{
		public IMvxViewModel ViewModel { get; set; }

		public object DataContext => ViewModel;

		public override void OnResume()
		{
			base.OnResume();
			ViewModel?.ViewAppeared();
		}
	}

	public class MvxSwipeRefreshLayout : ViewGroup
	{
		public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public bool Refreshing { get; set; }
		public ICommand RefreshCommand { get; set; }
	}
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
	/// <summary>
	/// An activity hosting fragments; it loads its own view model when created.
	/// </summary>
	public abstract class MvxCachingFragmentCompatActivity : Android.Support.V7.App.AppCompatActivity
	{
		public IMvxViewModel ViewModel { get; private set; }

		protected override object BindingDataContext => ViewModel;

		protected abstract Type ViewModelType { get; }

		protected override void OnCreate(Bundle bundle)
		{
			// The view model is loaded from its type alone, with no parameters or saved state. In
			// MvvmCross the activity gets its request from the intent that started it.
			ViewModel = MvxViewModelLoader.LoadViewModel(new MvxViewModelRequest(ViewModelType, null, null));
			base.OnCreate(bundle);
		}

		/// <summary>
		/// Puts the fragment of the bundle's request into the container, unless it is showing
		/// there already and no replacement is forced.
		/// </summary>
		protected internal virtual void ShowFragment(string tag, int contentId, Bundle bundle, bool forceAddToBackStack = false, bool forceReplaceFragment = false)
		{
			if (SupportFragmentManager.FindFragmentById(contentId)?.Tag == tag && !forceReplaceFragment)
			{
				return;
			}
			var request = (MvxViewModelRequest)bundle.Values["request"];
			var fragmentType = ((Shared.Presenter.MvxFragmentsPresenter)Mvx.Resolve<IMvxAndroidViewPresenter>()).FragmentFor(request.ViewModelType);
			var fragment = (MvxFragment)Activator.CreateInstance(fragmentType);
			fragment.ViewModel = MvxViewModelLoader.LoadViewModel(request);
			SupportFragmentManager.Replace(contentId, fragment, tag,
				fragmentType.GetCustomAttribute<MvxFragmentAttribute>().AddToBackStack || forceAddToBackStack);
		}
	}

	public abstract class MvxCachingFragmentCompatActivity<TViewModel> : MvxCachingFragmentCompatActivity
		where TViewModel : class, IMvxViewModel
	{
		public new TViewModel ViewModel => (TViewModel)base.ViewModel;

		protected override Type ViewModelType => typeof(TViewModel);
	}

	/// <summary>
	/// Shows the menu icon on the toolbar and tells when the drawer opens.
	/// </summary>
	public class MvxActionBarDrawerToggle : Android.Support.V4.Widget.DrawerLayout.IDrawerListener
	{
		private readonly Android.Support.V7.Widget.Toolbar _toolbar;

		public MvxActionBarDrawerToggle(Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout,
			Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
			// The activity, the drawer and the description resources are ignored. Android's toggle
			// also animates its icon with the drawer, and opens or closes the drawer when the icon
			// is tapped.
			_toolbar = toolbar;
		}

		public event EventHandler DrawerOpened;

		public void OnDrawerOpened(View drawerView) => DrawerOpened?.Invoke(this, EventArgs.Empty);

		public void SyncState() => _toolbar.NavigationIcon = "menu";

		/// <summary>
		/// This is empty here. The real toggle resyncs its icon on a configuration change.
		/// </summary>
		public void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
		}
	}

	public static class MvxAppCompatSetupHelper
	{
		public static void FillTargetFactories(Binding.Bindings.Target.Construction.IMvxTargetBindingFactoryRegistry registry)
		{
		}
	}
}

namespace MvvmCross.Droid.Support.V7.AppCompat.Widget
{
	/// <summary>
	/// Named only by a using of the app.
	/// </summary>
	public class MvxAppCompatSpinner
	{
	}
}

namespace MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates
{
	public interface IMvxTemplateSelector
	{
		int GetItemViewType(object forItemObject);
		int GetItemLayoutId(int fromViewType);
	}

	public abstract class MvxTemplateSelector<TItem> : IMvxTemplateSelector
	{
		public int GetItemViewType(object forItemObject) => SelectItemViewType((TItem)forItemObject);

		public abstract int GetItemLayoutId(int fromViewType);

		protected abstract int SelectItemViewType(TItem forItemObject);
	}
}

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
	/// <summary>
	/// One item view a source item, inflated from the item template (or the selector's) and
	/// bound to the item; rebuilt when the source or its collection changes.
	/// </summary>
	public class MvxRecyclerView : Android.Support.V7.Widget.RecyclerView
	{
		private IEnumerable _itemsSource;

		public MvxRecyclerView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public int ItemTemplateId { get; set; }
		public ItemTemplates.IMvxTemplateSelector ItemTemplateSelector { get; set; }
		public ICommand ItemClick { get; set; }

		public IEnumerable ItemsSource
		{
			get => _itemsSource;
			set
			{
				if (_itemsSource is INotifyCollectionChanged old)
				{
					old.CollectionChanged -= OnCollectionChanged;
				}
				_itemsSource = value;
				if (value is INotifyCollectionChanged changing)
				{
					changing.CollectionChanged += OnCollectionChanged;
				}
				OnCollectionChanged(null, null);
			}
		}

		/// <summary>
		/// The item is executed without checking CanExecute. MvvmCross's recycler checks CanExecute
		/// before running ItemClick.
		/// </summary>
		public void PerformItemClick(int position) => ItemClick?.Execute(_itemsSource.Cast<object>().ElementAt(position));

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Every change rebuilds all item views from scratch. MvvmCross's adapter updates only
			// the positions the event names.
			RemoveAllViews();
			foreach (var item in _itemsSource ?? new object[0])
			{
				var layout = ItemTemplateSelector?.GetItemLayoutId(ItemTemplateSelector.GetItemViewType(item)) ?? ItemTemplateId;
				AddView(LayoutInflater.Inflate(Context, layout, item));
			}
		}
	}
}

namespace MvvmCross.Plugins.WebBrowser.Droid
{
	public class Plugin : MvvmCross.Platform.Plugins.IMvxPlugin, IMvxWebBrowserTask
	{
		public void Load() => Mvx.RegisterSingleton<IMvxWebBrowserTask>(this);

		public void ShowWebPage(string url)
		{
			Application.Current.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
		}
	}
}

namespace MvvmCross.Plugins.PhoneCall.Droid
{
	public class Plugin : MvvmCross.Platform.Plugins.IMvxPlugin, IMvxPhoneCallTask
	{
		public void Load() => Mvx.RegisterSingleton<IMvxPhoneCallTask>(this);

		public void MakePhoneCall(string name, string number)
		{
			Application.Current.StartActivity(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + number)));
		}
	}
}
