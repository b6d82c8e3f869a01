using Xamarin.Forms.Xaml;

namespace SignLexicon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TheProjectPage : ContentPageBase
    {
        /// <summary>
        /// Static texts only; the back button is bound in XAML.
        /// </summary>
        public TheProjectPage() => InitializeComponent();
    }
}
