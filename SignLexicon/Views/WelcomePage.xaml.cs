/*
 * Welcome page whose button flips the app language between "it" and "en-US", then swaps in a new
 * copy of itself as the app's main page.
 */
using SignLexicon.Utilities;
using Xamarin.Forms.Xaml;
using Prism;

namespace SignLexicon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePage : ContentPageBase
    {
        public WelcomePage()
        {
            InitializeComponent();
           
        }

        private void Button_Clicked(object sender, System.EventArgs e)
        {
            // Any value other than "it" switches to "it".
            if (CultureHelper.CurrentLanguage == "it")
                CultureHelper.CurrentLanguage = "en-US";
            else
                CultureHelper.CurrentLanguage = "it";

            // A new instance runs InitializeComponent again, so the page is rebuilt after the
            // language change.
            PrismApplicationBase.Current.MainPage = new WelcomePage();
        }
    }
}
