using System;
using System.Globalization;
using Xamarin.Forms;

namespace SignLexicon.Helpers
{
    /// <summary>
    /// Turns a TimeSpan into seconds for a slider, and the slider's seconds back.
    /// </summary>
    public class TimeSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is TimeSpan time ? time.TotalSeconds : 0d;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            TimeSpan.FromSeconds(System.Convert.ToDouble(value, CultureInfo.InvariantCulture));
    }
}
