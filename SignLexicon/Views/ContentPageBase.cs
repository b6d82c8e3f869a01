/*
 * Base for pages that carry a bindable SafeAreaInsets thickness and, when constructed, hide the
 * navigation bar and use a white background.
 */
using Xamarin.Forms;

namespace SignLexicon.Views
{
    public abstract class ContentPageBase : ContentPage
    {
        /// <summary>
        /// No default is given, so SafeAreaInsets reads as a zero Thickness until something sets
        /// it.
        /// </summary>
        public static BindableProperty SafeAreaInsetsProperty = BindableProperty.Create(nameof(SafeAreaInsets),
            typeof(Thickness), typeof(ContentPageBase));

        public Thickness SafeAreaInsets
        {
            get => (Thickness)GetValue(SafeAreaInsetsProperty);
            set => SetValue(SafeAreaInsetsProperty, value);
        }

        protected ContentPageBase()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            BackgroundColor = Color.FromHex("#FFFFFF");
        }
    }
}
