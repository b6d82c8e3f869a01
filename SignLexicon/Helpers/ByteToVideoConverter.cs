using System;
using System.Globalization;
using Octane.Xamarin.Forms.VideoPlayer;
using Xamarin.Forms;

namespace SignLexicon.Helpers
{
    /// <summary>
    /// Turns the local path of a downloaded clip into the player's video source.
    /// </summary>
    public class ByteToVideoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            VideoSource.FromFile(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
