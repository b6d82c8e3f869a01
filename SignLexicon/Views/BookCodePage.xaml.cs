/*
 * A Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using SignLexicon.ViewModels;
using Xamarin.Forms.Xaml;

namespace SignLexicon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookCodePage : ContentPageBase
    {
        /// <summary>
        /// Loads the XAML-defined controls; without this call the page shows nothing.
        /// </summary>
        public BookCodePage() => InitializeComponent();
    }
}
