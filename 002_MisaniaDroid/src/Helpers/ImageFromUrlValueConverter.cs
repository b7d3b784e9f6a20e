/*
 * Binding converter that passes a non-empty image URL through and turns null or empty into a
 * resource reference built from the converter parameter; for example, the parameter "placeholder"
 * gives "res:placeholder".
 */
using System;
using System.Globalization;

using MvvmCross.Platform.Converters;

namespace Misania.Droid.Helpers
{
    public class ImageFromUrlValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Format("res:{0}", parameter);
            }
            return value;
        }
    }
}
