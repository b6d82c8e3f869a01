namespace SignLexicon.ViewModels
{
    using Prism.Navigation;
    using SignLexicon.Interfaces;
    using SignLexicon.Models.Wrappers;
    using Xamarin.Forms;

    /// <summary>
    /// Represents the view model associated with the VideoPage.
    /// </summary>
    /// <seealso cref="SignLexicon.ViewModels.ViewModelBase" />
    public class VideoPageViewModel : ViewModelBase
    {
        private VideoWrapper _videoWrapper;

        /// <summary>
        /// Gets or sets the video wrapper.
        /// </summary>
        /// <value>
        /// The current video object.
        /// </value>
        public VideoWrapper VideoWrapper
        {
            get => _videoWrapper;
            set => SetProperty(ref _videoWrapper, value);
        }

        /// <summary>
        /// Gets the full screen command.
        /// </summary>
        /// <value>
        /// The command to execute when the full screen button is touched.
        /// </value>
        public Command FullScreenCommand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoPageViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="serverDataManager">The server data manager.</param>
        public VideoPageViewModel(INavigationService navigationService, IServerDataManager serverDataManager)
            : base(navigationService, serverDataManager)
        {
            #region Command initializations
            // The IsBusy guard stops a second tap from starting another back navigation while the
            // first is still running.
            FullScreenCommand = new Command(async () =>
            {
                // Checks if the ViewModel is busy, and if so, returns.
                if (IsBusy)
                {
                    return;
                }

                // The new status of the ViewModel is now 'busy'.
                IsBusy = true;

                // Go back to the previous page.
                await NavigationService.GoBackAsync();

                // The new status of the ViewModel is 'not busy anymore'.
                IsBusy = false;
            });
            #endregion
        }

        /// <inheritdoc />
        public override void Initialize(INavigationParameters parameters)
        {
            // Keeps the base initialization first so any shared setup runs before this page's own
            // parameters are read.
            base.Initialize(parameters);

            // Checks if there is a 'videoWrapper' object within the parameters given.
            // If there is, it's set as the current video of the ViewModel.
            if (parameters.TryGetValue("videoWrapper", out VideoWrapper videoWrapper))
            {
                // If no 'videoWrapper' parameter was passed, VideoWrapper keeps its previous
                // value, which is null on a fresh page.
                VideoWrapper = videoWrapper;
            }
        }
    }
}
