using System;
using System.Globalization;
using Xamarin.Forms;

namespace SignLexicon.Helpers
{
    /// <summary>
    /// Multiplies the number by the parameter, such as a height by 0.5 for a round corner, in the
    /// target's number type; -1, the size of a view not laid out yet, stays -1.
    /// </summary>
    public class NumberMultiplyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double number = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            double product = number < 0 ? number : number * System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            return System.Convert.ChangeType(product, targetType, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
