/*
 * Binding converter that turns an HTML string into styled text, first replacing one particular
 * character with the null character; a null value throws.
 */
using System;
using System.Globalization;

using Android.Text;

using MvvmCross.Platform.Converters;

namespace Misania.Droid.Helpers
{
    public class TextToHtmlValueConverter : MvxValueConverter<string, ISpanned>
    {
        protected override ISpanned Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return Html.FromHtml(value.Replace('￼', '\0'));
        }
    }
}
