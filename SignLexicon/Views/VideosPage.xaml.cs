/*
 * Code-behind for a compiled-XAML page whose constructor just loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace SignLexicon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideosPage : ContentPageBase
    {
        public VideosPage() {
            // Builds the controls declared in the XAML, so the page is empty without this call.
            InitializeComponent();
        }
    }
}
