using System;
using System.Globalization;
using Xamarin.Forms;

namespace SignLexicon.Helpers
{
    /// <summary>
    /// True when the two values of a MultiBinding are equal.
    /// </summary>
    public class ObjectsEqualConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) =>
            values.Length == 2 && Equals(values[0], values[1]);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
