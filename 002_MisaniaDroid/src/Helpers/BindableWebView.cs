using Android.Content;
using Android.Util;
using Android.Webkit;

namespace Misania.Droid.Helpers
{
    /// <summary>
    /// A web view whose bindable Text loads the bound HTML.
    /// </summary>
    public class BindableWebView : WebView
    {
        private string _text;

        public BindableWebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                // The base URL lets the CSS load the fonts from the app's assets.
                LoadDataWithBaseURL("file:///android_asset/", value, "text/html", "UTF-8", null);
            }
        }
    }
}
