/*
 * Code-behind for a page derived from ContentPageBase; its XAML is compiled at build time.
 */
using SignLexicon.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SignLexicon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InitializationPage : ContentPageBase
    {
        /// <summary>
        /// Loads the compiled XAML to build the page's controls.
        /// </summary>
        public InitializationPage() => InitializeComponent();
    }
}
