namespace SignLexicon.ViewModels
{
    using Prism.Navigation;
    using SignLexicon.Interfaces;
    using SignLexicon.Models;
    using Xamarin.Forms;

    /// <summary>
    /// Represents the view model associated with the ScanPage.
    /// </summary>
    /// <seealso cref="SignLexicon.ViewModels.ViewModelBase" />
    internal class ScanPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScanPageViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="serverDataManager">The server data manager.</param>
        public ScanPageViewModel(INavigationService navigationService, IServerDataManager serverDataManager)
            : base(navigationService, serverDataManager)
        {
        }

        /// <summary>
        /// Gets the cached video from identifier.
        /// </summary>
        /// <param name="videoId">The video identifier.</param>
        /// <returns>The requested video, or null if not present in the cache.</returns>
        internal Video GetCachedVideoFromId(string videoId)
        {
            // Returns null when there is no server data manager or no video with a matching Id;
            // with duplicate Ids, only the first match is returned.
            return ServerDataManager?.CachedVideos.Find(n => n.Id == videoId);
        }

        /// <summary>
        /// Navigates the application to the arrived video screen.
        /// </summary>
        /// <param name="video">The read video.</param>
        internal void VideoFound(Video video)
        {
            // Navigation is marshalled to the main thread because this may be called from the
            // scanner's background callback; the absolute path resets the stack to
            // NavigationPage/VideosPage.
            Device.BeginInvokeOnMainThread(async () => await NavigationService.NavigateAsync("/NavigationPage/VideosPage", ("video", video)));
        }
    }
}
