// Stand-in for Android's views, widgets, text and graphics: a view tree that knows what it shows
// (texts, HTML, images, list items, visibility), bitmaps that know their size and what was drawn
// on them where, and nothing rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Java.Lang;
using MvvmCross.Binding.Droid;

namespace Java.Lang
{
	public interface ICharSequence
	{
	}
}

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	[Flags]
	public enum WindowManagerFlags
	{
		DrawsSystemBarBackgrounds = int.MinValue
	}

	public class Window
	{
		public WindowManagerFlags Flags { get; private set; }

		public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
	}

	public class View
	{
		public View(Context context, IAttributeSet attrs = null)
		{
			Context = context;
		}

		public event EventHandler Click;

		public Context Context { get; }
		public int Id { get; set; }
		public ViewGroup Parent { get; internal set; }
		public ViewStates Visibility { get; set; }
		public bool Focusable { get; set; } = true;
		public bool NestedScrollingEnabled { get; set; } = true;
		public int Width { get; set; }
		public int Height { get; set; }
		public int Bottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		/// <summary>
		/// This is always null here. Android gives the token of the window the view is attached to.
		/// </summary>
		public IBinder WindowToken => null;

		public virtual View FindViewById(int id) => Id == id ? this : null;

		public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		public virtual bool OnTouchEvent(MotionEvent e) => false;

		public void ClearFocus()
		{
		}
	}

	public class ViewGroup : View
	{
		private readonly List<View> _children = new List<View>();

		public ViewGroup(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public int ChildCount => _children.Count;

		public View GetChildAt(int index) => _children[index];

		public IEnumerable<View> Children => _children.ToList();

		/// <summary>
		/// A child that already has a parent is taken over silently and stays in the old parent's
		/// list. Android throws instead.
		/// </summary>
		public virtual void AddView(View child)
		{
			child.Parent = this;
			_children.Add(child);
		}

		public void RemoveView(View child)
		{
			child.Parent = null;
			_children.Remove(child);
		}

		public void RemoveAllViews()
		{
			foreach (var child in Children)
			{
				RemoveView(child);
			}
		}

		public override View FindViewById(int id)
			=> base.FindViewById(id) ?? _children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

		public class LayoutParams
		{
		}

		public class MarginLayoutParams : LayoutParams
		{
			public int BottomMargin { get; set; }
		}
	}

	/// <summary>
	/// Builds a view tree from a packed layout: element names to the stand-in views or the app's
	/// own view classes, includes, ids, texts, images and menus; local:MvxBind bindings are applied
	/// to the given data context.
	/// </summary>
	public class LayoutInflater
	{
		private static readonly Dictionary<string, Type> _viewTypes = new Dictionary<string, Type>();

		public static View Inflate(Context context, int layoutId, object dataContext)
		{
			return Build(context, context.Resources.Xml(layoutId).Root, dataContext);
		}

		private static View Build(Context context, XElement element, object dataContext)
		{
			var resources = context.Resources;
			string Attribute(string name) => element.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;

			var view = element.Name.LocalName == "include"
				? Build(context, resources.Xml(resources.Reference(Attribute("layout"))).Root, dataContext)
				: (View)Activator.CreateInstance(ViewType(context, element.Name.LocalName), context, null);

			if (Attribute("id") != null)
			{
				view.Id = resources.IdOf("id", Attribute("id").Split('/').Last());
			}
			if (Attribute("visibility") != null)
			{
				view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), Attribute("visibility"), true);
			}
			switch (view)
			{
				case Widget.TextView textView:
					textView.Text = resources.Text(Attribute("text")) ?? "";
					textView.Hint = resources.Text(Attribute("hint"));
					break;
				case Widget.ImageView imageView when Attribute("src") != null:
					imageView.SetImageBitmap(BitmapFactory.DecodeResource(resources, resources.Reference(Attribute("src"))));
					break;
				case Android.Support.Design.Widget.NavigationView navigationView:
					navigationView.Menu.Inflate(resources.Xml(resources.Reference(Attribute("menu"))).Root, resources);
					break;
				case MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView recyclerView:
					recyclerView.ItemTemplateId = Attribute("MvxItemTemplate") == null ? 0 : resources.Reference(Attribute("MvxItemTemplate"));
					recyclerView.ItemTemplateSelector = Attribute("MvxTemplateSelector") == null ? null
						: (MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates.IMvxTemplateSelector)Activator.CreateInstance(Type.GetType(Attribute("MvxTemplateSelector"), true));
					break;
			}
			if (view is ViewGroup group && element.Name.LocalName != "include")
			{
				foreach (var child in element.Elements())
				{
					group.AddView(Build(context, child, dataContext));
				}
			}
			if (Attribute("MvxBind") != null)
			{
				MvxBinder.Bind(view, dataContext, Attribute("MvxBind"));
			}
			return view;
		}

		private static Type ViewType(Context context, string name)
		{
			lock (_viewTypes)
			{
				if (_viewTypes.Count == 0)
				{
					foreach (var type in new[] { typeof(View).Assembly, context.ApplicationContext.AppAssembly }
						.SelectMany(a => a.GetTypes()).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract))
					{
						_viewTypes[type.FullName.ToLowerInvariant()] = type;
						_viewTypes.TryAdd(type.Name.ToLowerInvariant(), type);
					}
				}
				return _viewTypes.TryGetValue(name.ToLowerInvariant(), out var found) ? found
					: _viewTypes.TryGetValue(name.Split('.').Last().ToLowerInvariant(), out found) ? found
					: throw new InvalidOperationException($"No view class for <{name}>");
			}
		}
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		ICharSequence TitleFormatted { get; }
		bool IsChecked { get; }
		IMenuItem SetChecked(bool @checked);
		IMenuItem SetCheckable(bool checkable);
		IMenuItem SetTitle(ICharSequence title);
	}

	public interface IMenu
	{
		IMenuItem FindItem(int id);
	}

	public class Menu : IMenu
	{
		public List<MenuItem> Items { get; } = new List<MenuItem>();

		public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

		/// <summary>
		/// Items of a menu resource; a checkableBehavior="single" group checks one at a time.
		/// </summary>
		internal void Inflate(XElement menu, Resources resources)
		{
			// Descendants also gathers the items of submenus into this flat list. Android keeps
			// them inside their submenu.
			foreach (var item in menu.Descendants("item"))
			{
				string Attribute(string name) => item.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;
				var single = item.Parent.Attributes().Any(a => a.Name.LocalName == "checkableBehavior" && a.Value == "single");
				Items.Add(new MenuItem(resources.Reference(Attribute("id")), resources.Text(Attribute("title")), single ? this : null));
			}
		}
	}

	public class MenuItem : IMenuItem
	{
		private readonly Menu _singleCheckedGroup;

		public MenuItem(int itemId, string title = null, Menu singleCheckedGroup = null)
		{
			ItemId = itemId;
			_singleCheckedGroup = singleCheckedGroup;
			TitleFormatted = new Android.Text.SpannableString(title);
		}

		public int ItemId { get; }
		public ICharSequence TitleFormatted { get; private set; }
		public bool IsChecked { get; private set; }

		public IMenuItem SetChecked(bool @checked)
		{
			if (@checked && _singleCheckedGroup != null)
			{
				_singleCheckedGroup.Items.ForEach(i => i.IsChecked = false);
			}
			IsChecked = @checked;
			return this;
		}

		/// <summary>
		/// The argument is ignored. Android records whether the item can be checked.
		/// </summary>
		public IMenuItem SetCheckable(bool checkable) => this;

		public IMenuItem SetTitle(ICharSequence title)
		{
			TitleFormatted = title;
			return this;
		}
	}

	public enum MotionEventActions
	{
		Down = 0
	}

	public class MotionEvent
	{
		private float _x;
		private float _y;

		public MotionEventActions Action { get; private set; }
		public long EventTime { get; private set; }

		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
		{
			return new MotionEvent { EventTime = eventTime, Action = action, _x = x, _y = y };
		}

		public float GetX() => _x;

		public float GetY() => _y;
	}

	/// <summary>
	/// Reports presses, and a second press within 300 ms as a double tap.
	/// </summary>
	public class GestureDetector
	{
		private readonly IOnGestureListener _listener;
		private long? _lastDown;

		public GestureDetector(Context context, IOnGestureListener listener)
		{
			_listener = listener;
		}

		public bool OnTouchEvent(MotionEvent e)
		{
			// Only presses are read here. Android's detector also uses moves and lifts for
			// scrolls, flings and confirmed single taps, and wants the second press near the
			// first.
			if (e.Action != MotionEventActions.Down)
			{
				return false;
			}
			var handled = _listener.OnDown(e);
			if (_lastDown.HasValue && e.EventTime - _lastDown.Value <= 300 && _listener is IOnDoubleTapListener doubleTap)
			{
				_lastDown = null;
				return doubleTap.OnDoubleTap(e);
			}
			_lastDown = e.EventTime;
			return handled;
		}

		public interface IOnGestureListener
		{
			bool OnDown(MotionEvent e);
		}

		public interface IOnDoubleTapListener
		{
			bool OnDoubleTap(MotionEvent e);
		}

		public class SimpleOnGestureListener : IOnGestureListener, IOnDoubleTapListener
		{
			public virtual bool OnDown(MotionEvent e) => false;

			public virtual bool OnDoubleTap(MotionEvent e) => false;
		}
	}
}

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags
	{
		None = 0
	}

	public class InputMethodManager
	{
		/// <summary>
		/// This always returns true and nothing happens. Android's answer depends on the token and
		/// the keyboard's state.
		/// </summary>
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
	}
}

namespace Android.Widget
{
	using Android.Views;

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}
	}

	public class TextView : View
	{
		private string _text = "";

		public TextView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public event EventHandler AfterTextChanged;

		public string Text
		{
			get => _text;
			set
			{
				_text = value ?? "";
				AfterTextChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string Hint { get; set; }
	}

	public class EditText : TextView
	{
		public EditText(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}
	}

	public class Button : TextView
	{
		public Button(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}
	}

	public class ImageView : View
	{
		public ImageView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public Drawable Drawable { get; private set; }
		public Matrix ImageMatrix { get; set; } = new Matrix();

		public void SetImageBitmap(Bitmap bitmap) => Drawable = bitmap == null ? null : new BitmapDrawable(bitmap);
	}
}

namespace Android.Webkit
{
	using Android.Views;

	public class WebView : View
	{
		public WebView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
		}

		public string Html { get; private set; }

		public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			// The other arguments are ignored, and nothing is parsed or shown, unlike a real web
			// view.
			Html = data;
		}
	}
}

namespace Android.Text
{
	using Android.Views;

	public interface ISpanned : ICharSequence
	{
	}

	public enum SpanTypes
	{
		InclusiveInclusive = 18
	}

	public class SpannableString : ISpanned
	{
		private readonly string _text;

		public SpannableString(string text) => _text = text ?? "";

		public SpannableString(ICharSequence text) : this(text?.ToString())
		{
		}

		public List<object> Spans { get; } = new List<object>();

		public int Length() => _text.Length;

		/// <summary>
		/// The range and flags are dropped and only the span object is kept. Android applies the
		/// span to the given characters.
		/// </summary>
		public void SetSpan(object what, int start, int end, SpanTypes flags) => Spans.Add(what);

		public override string ToString() => _text;
	}

	public static class Html
	{
		/// <summary>
		/// The text of the HTML: tags dropped, entities decoded.
		/// </summary>
		public static ISpanned FromHtml(string source)
		{
			// Block tags give no line breaks here, and no style spans are made. Android turns
			// paragraphs and breaks into new lines and keeps styling as spans.
			return new SpannableString(WebUtility.HtmlDecode(Regex.Replace(source, "<[^>]*>", "")));
		}
	}
}

namespace Android.Graphics
{
	public class Typeface
	{
		public static Typeface Default { get; } = new Typeface();

		/// <summary>
		/// Fails as Android does when the asset is missing: no fonts are packed.
		/// </summary>
		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			mgr.Open(path);
			return new Typeface();
		}
	}

	public class Paint
	{
	}

	/// <summary>
	/// A 3x3 matrix of scale and translation, as ImageView.ImageMatrix uses it.
	/// </summary>
	public class Matrix
	{
		public const int MscaleX = 0;
		public const int MtransX = 2;
		public const int MscaleY = 4;
		public const int MtransY = 5;

		private readonly float[] _values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		/// <summary>
		/// Only the scale and translation entries change. Android also scales the skew entries,
		/// which SetValues can fill.
		/// </summary>
		public void PostScale(float sx, float sy, float px, float py)
		{
			_values[MscaleX] *= sx;
			_values[MtransX] = (_values[MtransX] - px) * sx + px;
			_values[MscaleY] *= sy;
			_values[MtransY] = (_values[MtransY] - py) * sy + py;
		}

		public void GetValues(float[] values) => _values.CopyTo(values, 0);

		public void SetValues(float[] values) => values.CopyTo(_values, 0);
	}

	/// <summary>
	/// A picture's size and what was drawn on it where.
	/// </summary>
	public class Bitmap : IDisposable
	{
		public Bitmap(int width, int height, string name = null)
		{
			Width = width;
			Height = height;
			Name = name;
		}

		public int Width { get; }
		public int Height { get; }
		public string Name { get; }
		public List<string> Drawn { get; } = new List<string>();
		public bool IsRecycled { get; private set; }

		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
			=> new Bitmap(dstWidth, dstHeight, src.Name);

		public Config GetConfig() => Config.Argb8888;

		public void Recycle() => IsRecycled = true;

		public void Dispose()
		{
		}

		public override string ToString()
			=> string.Join(", ", new[] { $"{Name ?? "bitmap"} {Width}x{Height}" }.Concat(Drawn));

		public class Config
		{
			public static readonly Config Argb8888 = new Config();
		}
	}

	public static class BitmapFactory
	{
		public class Options
		{
			public bool InScaled { get; set; } = true;
		}

		/// <summary>
		/// The size comes from the packed PNG's header.
		/// </summary>
		public static Bitmap DecodeResource(Resources res, int id, Options opts = null)
		{
			// The options are ignored, so InScaled has no effect. Android scales a resource bitmap
			// to the screen density when InScaled is true.
			using (var png = res.Png(id))
			{
				var header = new byte[24];
				png.ReadExactly(header, 0, 24);
				int Read(int offset) => (header[offset] << 24) | (header[offset + 1] << 16) | (header[offset + 2] << 8) | header[offset + 3];
				return new Bitmap(Read(16), Read(20), res.NameOf(id));
			}
		}
	}

	public class Canvas
	{
		private Bitmap _bitmap;

		public Canvas(Bitmap bitmap) => _bitmap = bitmap;

		/// <summary>
		/// The matrix is ignored and the bitmap is recorded at the origin. Android draws it
		/// transformed by the matrix.
		/// </summary>
		public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint) => DrawBitmap(bitmap, 0, 0, paint);

		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
		{
			_bitmap.Drawn.Add($"{bitmap.Name} {bitmap.Width}x{bitmap.Height} at ({left:0}, {top:0})");
		}

		public void SetBitmap(Bitmap bitmap) => _bitmap = bitmap;
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable
	{
		/// <summary>
		/// Android's base drawable reports -1 when it has no intrinsic size, not 0.
		/// </summary>
		public virtual int IntrinsicWidth => 0;
		public virtual int IntrinsicHeight => 0;

		public void SetBounds(int left, int top, int right, int bottom)
		{
		}

		public void Draw(Canvas canvas)
		{
		}
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Bitmap bitmap) => Bitmap = bitmap;

		public Bitmap Bitmap { get; }
		public override int IntrinsicWidth => Bitmap.Width;
		public override int IntrinsicHeight => Bitmap.Height;
	}
}

namespace Android.Text.Method
{
	/// <summary>
	/// Named only by a using of the app.
	/// </summary>
	public class LinkMovementMethod
	{
	}
}

namespace Android.Provider
{
	/// <summary>
	/// Named only by a using of the app.
	/// </summary>
	public static class Settings
	{
	}
}
