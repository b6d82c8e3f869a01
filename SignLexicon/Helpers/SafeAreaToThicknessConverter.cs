using System;
using System.Globalization;
using Xamarin.Forms;

namespace SignLexicon.Helpers
{
    /// <summary>
    /// Keeps only the side of the safe area insets that the parameter names: Left, Right or Bottom.
    /// </summary>
    public class SafeAreaToThicknessConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a Thickness, null included, counts as zero insets on every side.
            var insets = value is Thickness thickness ? thickness : default;
            switch (parameter as string)
            {
                case "Left":
                    // For example, insets of (10, 20, 30, 40) with the parameter Left give (10, 0,
                    // 0, 0), and with Right give (0, 0, 30, 0).
                    return new Thickness(insets.Left, 0, 0, 0);
                case "Right":
                    return new Thickness(0, 0, insets.Right, 0);
                case "Bottom":
                    return new Thickness(0, 0, 0, insets.Bottom);
                // Any other parameter, including Top or null, gives zero padding on all four
                // sides.
                default:
                    return default(Thickness);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
