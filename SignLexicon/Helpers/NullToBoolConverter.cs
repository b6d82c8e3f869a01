/*
 * Gives true for any value that is not null and false for null, so a binding can show or enable a
 * view only once its value exists.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SignLexicon.Helpers
{
    /// <summary>
    /// True when the value is not null.
    /// </summary>
    public class NullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
