namespace SignLexicon.ViewModels
{
    using Prism.Navigation;
    using SignLexicon.Enums;
    using SignLexicon.Interfaces;
    using SignLexicon.Models;
    using SignLexicon.Models.Wrappers;
    using Xamarin.Forms;

    /// <summary>
    /// Represents the view model associated with the VideosPage.
    /// </summary>
    /// <seealso cref="SignLexicon.ViewModels.ViewModelBase" />
    public class VideosPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Kept so the filter page can be opened for the same video that populated VideosWrapper.
        /// </summary>
        private Video _currentVideo;
        private VideosWrapper _videosWrapper;
        private VideosOrientation _currentVideosOrientation;
        private bool _isSyncroMode;

        /// <summary>
        /// Gets or sets the videos wrapper.
        /// </summary>
        /// <value>
        /// The object with the URI for both LIS and ASL videos.
        /// </value>
        public VideosWrapper VideosWrapper
        {
            get => _videosWrapper;
            set => SetProperty(ref _videosWrapper, value);
        }

        /// <summary>
        /// Gets or sets the current videos orientation.
        /// </summary>
        /// <value>
        /// The current videos orientation.
        /// </value>
        public VideosOrientation CurrentVideosOrientation
        {
            get => _currentVideosOrientation;
            set => SetProperty(ref _currentVideosOrientation, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current mode is syncro mode or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is syncro mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsSyncroMode
        {
            get => _isSyncroMode;
            set => SetProperty(ref _isSyncroMode, value);
        }

        /// <summary>
        /// Gets the full screen command.
        /// </summary>
        /// <value>
        /// The command to execute when the full screen button is touched.
        /// </value>
        public Command<VideoWrapper> FullScreenCommand { get; }

        /// <summary>
        /// Gets the change videos orientation command.
        /// </summary>
        /// <value>
        /// The command to execute when the change videos orientation button is touched.
        /// </value>
        public Command<VideosOrientation> ChangeVideosOrientationCommand { get; }

        /// <summary>
        /// Gets the change syncro mode command.
        /// </summary>
        /// <value>
        /// The command to execute when the syncro mode button is touched.
        /// </value>
        public Command ChangeSyncroModeCommand { get; }

        /// <summary>
        /// Gets the navigate to filter page command.
        /// </summary>
        /// <value>
        /// The command to execute when the tag filter button is touched.
        /// </value>
        public Command NavigateToFilterPageCommand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VideosPageViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="serverDataManager">The server data manager.</param>
        public VideosPageViewModel(INavigationService navigationService, IServerDataManager serverDataManager)
            : base(navigationService, serverDataManager)
        {
            #region Command initializations
            // IsBusy blocks a second full-screen request while this navigation is in progress; the
            // tapped wrapper, LIS or ASL, is passed on unchanged.
            FullScreenCommand = new Command<VideoWrapper>(async (VideoWrapper videoWrapper) =>
            {
                // Checks if the ViewModel is busy, and if so, returns.
                if (IsBusy)
                {
                    return;
                }

                // The new status of the ViewModel is now 'busy'.
                IsBusy = true;

                // Navigate to the VideoPage with a new 'videoWrapper' parameter.
                await NavigationService.NavigateAsync("VideoPage", ("videoWrapper", videoWrapper));

                // The new status of the ViewModel is 'not busy anymore'.
                IsBusy = false;
            });

            // None is rejected so the layout always stays in one of the two real orientations.
            ChangeVideosOrientationCommand = new Command<VideosOrientation>((VideosOrientation orientation) =>
            {
                // Checks if the ViewModel is busy, or if no
                // orientation has been given.
                // If any of these condition is true, the method returns.
                if (IsBusy || orientation == VideosOrientation.None)
                {
                    return;
                }

                // The new status of the ViewModel is now 'busy'.
                IsBusy = true;

                // Update the current videos orientation.
                CurrentVideosOrientation = orientation;

                // The new status of the ViewModel is 'not busy anymore'.
                IsBusy = false;
            });

            // Flips between synchronized and independent playback; the guard ignores the toggle
            // while another command or a load holds IsBusy.
            ChangeSyncroModeCommand = new Command(() =>
            {
                // Checks if the ViewModel is busy, and if so, returns.
                if (IsBusy)
                {
                    return;
                }

                // The new status of the ViewModel is now 'busy'.
                IsBusy = true;

                // Sets the new status of the syncro mode.
                IsSyncroMode = !IsSyncroMode;

                // The new status of the ViewModel is 'not busy anymore'.
                IsBusy = false;
            });

            NavigateToFilterPageCommand = new Command(async () =>
            {
                // Checks if the ViewModel is busy, and if so, returns.
                if (IsBusy)
                {
                    return;
                }

                // The new status of the ViewModel is now 'busy'.
                IsBusy = true;

                // _currentVideo is null until OnNavigatedTo has received a valid 'video'
                // parameter, so the filter page can receive null.
                await NavigationService.NavigateAsync("FilterPage", ("currentVideo", _currentVideo));

                // The new status of the ViewModel is 'not busy anymore'.
                IsBusy = false;
            });
            #endregion
        }

        /// <inheritdoc />
        public override void Initialize(INavigationParameters parameters)
        {
            // Left is set on every initialization, so the layout always starts from the default
            // rather than the last choice.
            base.Initialize(parameters);

            // Initializing the current videos orientation to its default
            // value (horizontal LIS - first option on top for easier accessibility)
            // #A11Y
            CurrentVideosOrientation = VideosOrientation.Left;
        }

        /// <inheritdoc />
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Setting IsLoading also sets IsBusy, so every command on this page is ignored until
            // the download finishes.
            base.OnNavigatedTo(parameters);

            // The view model status is now 'loading'.
            IsLoading = true;

            // Checks if there is a 'video' object within the parameters given.
            // If there is a valid object, the VideosWrapper object is set using the given video.
            if (parameters.TryGetValue("video", out Video video) && video != null)
            {
                // Set the current video with the newly given one.
                _currentVideo = video;

                // Makes the actual network call to request the two videos.
                await MakeRequestAsync(() => ServerDataManager.DownloadVideosAsync(video), (response) =>
                {
                    // Runs only on a successful response; on failure VideosWrapper keeps its old
                    // value and the error state plus retry take over.
                    VideosWrapper = response.Result;
                });
            }

            // The view model status is now 'not loading' anymore.
            IsLoading = false;
        }
    }
}
