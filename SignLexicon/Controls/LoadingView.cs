/*
 * Builds a grid that stacks a translucent white overlay under a centered activity indicator, which
 * spins from the moment it is created.
 */
using Xamarin.Forms;

namespace SignLexicon.Controls
{
    public class LoadingView : Grid
    {
        readonly BoxView _overlay;
        readonly ActivityIndicator _spinner;
        public LoadingView()
        {
            _overlay = new BoxView
            {
                Color = Color.FromHex("#66FFFFFF")
            };

            _spinner = new ActivityIndicator
            {
                IsRunning = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // Both children sit in the grid's single cell, so the overlay is added first to draw
            // beneath the spinner; swapping these lines would cover the spinner.
            Children.Add(_overlay);
            Children.Add(_spinner);
        }
    }
}
