using Xamarin.Forms.Xaml;

namespace SignLexicon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoPage : ContentPageBase
    {
        /// <summary>
        /// One clip filling the page; its expand button runs the view model's FullScreenCommand.
        /// </summary>
        public VideoPage() => InitializeComponent();
    }
}
