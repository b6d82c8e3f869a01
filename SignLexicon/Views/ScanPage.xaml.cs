using SignLexicon.Models;
using SignLexicon.ViewModels;
using Xamarin.Forms.Xaml;
using ZXing;

namespace SignLexicon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanPage : ContentPageBase
    {
        public ScanPage() => InitializeComponent();

        /// <summary>
        /// A code is a video's Id: a known one opens the video, an unknown one is ignored and
        /// scanning goes on.
        /// </summary>
        private void Scanner_OnScanResult(Result result)
        {
            var viewModel = (ScanPageViewModel)BindingContext;
            Video video = viewModel.GetCachedVideoFromId(result.Text);

            if (video != null)
            {
                scanner.IsAnalyzing = false;
                viewModel.VideoFound(video);
            }
        }
    }
}
