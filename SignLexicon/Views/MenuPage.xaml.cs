/*
 * A ContentPageBase page whose behaviour lives in its compiled XAML markup.
 */
using SignLexicon.Interfaces;
using SignLexicon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SignLexicon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPageBase
    {
        /// <summary>
        /// Creates the controls declared in the XAML; bindings resolve against them afterwards.
        /// </summary>
        public MenuPage() => InitializeComponent();
    }
}
