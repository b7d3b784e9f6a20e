/*
 * Binding converter from a font file name to a Typeface loaded from the app's assets. It appends
 * .otf when missing and caches each loaded face in a static dictionary keyed by the full file
 * name. Any failure, including a null name or a missing asset, is logged and yields the default
 * typeface.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Android.App;
using Android.Graphics;
using Android.Util;

using MvvmCross.Platform.Converters;

namespace Misania.Droid.Helpers
{
    public class StringToFontValueConverter : MvxValueConverter<string, Typeface>
    {
        static Dictionary<string, Typeface> _cache = new Dictionary<string, Typeface>();


        protected override Typeface Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // "Karbon-Medium" becomes "Karbon-Medium.otf"; "Font.OTF" is kept as is because
                // the check ignores case, though it is cached under a different key from
                // "Font.otf".
                if (!value.EndsWith(".otf", StringComparison.InvariantCultureIgnoreCase))
                {
                    value = value + ".otf";
                }

                if (!_cache.ContainsKey(value))
                {
                    // Only faces that load are stored; a failed load throws before the store, so
                    // the next call tries again.
                    _cache[value] = Typeface.CreateFromAsset(Application.Context.Assets, value);
                }

                return _cache[value];
            }
            catch (Exception e)
            {
                Log.Error("AndroidFont", e.ToString());
                return Typeface.Default;
            }
        }
    }
}
