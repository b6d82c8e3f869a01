namespace SignLexicon.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using Prism.Mvvm;
    using Prism.Navigation;
    using SignLexicon.Implementations.Utilities;
    using SignLexicon.Interfaces;
    using SignLexicon.Resources.Localizations;
    using SignLexicon.Utilities;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    /// <summary>
    /// Serves as a base for each other ViewModel in the application.
    /// </summary>
    /// <seealso cref="Prism.Mvvm.BindableBase" />
    /// <seealso cref="Prism.Navigation.IInitialize" />
    /// <seealso cref="Prism.Navigation.INavigationAware" />
    public abstract class ViewModelBase : BindableBase, IInitialize, INavigationAware, INavigatedAware
    {
        /// <summary>
        /// Holds the last failed request so RetryCommand can repeat it; it stays null until a
        /// request fails.
        /// </summary>
        private Func<Task> _currentFunc;
        private bool _isBusy;
        private bool _isLoading;
        private bool _hasError;
        private string _errorText;

        /// <summary>
        /// Gets the navigation service.
        /// </summary>
        /// <value>
        /// The navigation service.
        /// </value>
        protected INavigationService NavigationService { get; }

        /// <summary>
        /// Gets the server data manager service.
        /// </summary>
        /// <value>
        /// The server data manager service.
        /// </value>
        protected IServerDataManager ServerDataManager { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the ViewModel is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if the ViewModel is busy; otherwise, <c>false</c>.
        /// </value>
        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the views associated with the ViewModel
        /// are in the loading state.
        /// </summary>
        /// <value>
        /// <c>true</c> if the page is loading; otherwise, <c>false</c>.
        /// </value>
        public bool IsLoading
        {
            get => _isLoading;
            // IsLoading drives IsBusy as well, so starting or ending a load also locks or unlocks
            // every busy-guarded command.
            set => SetProperty(ref _isLoading, value, () => IsBusy = value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the loading state has been completed with errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if the loading state has been completed with errors; otherwise, <c>false</c>.
        /// </value>
        public bool HasError
        {
            get => _hasError;
            set => SetProperty(ref _hasError, value);
        }

        /// <summary>
        /// Gets or sets the error text.
        /// </summary>
        /// <value>
        /// A string with information about the error.
        /// </value>
        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        /// <summary>
        /// Gets the retry command.
        /// </summary>
        /// <value>
        /// The command to execute when the retry button is touched.
        /// </value>
        public Command RetryCommand { get; }

        /// <summary>
        /// Gets the scan navigation command.
        /// </summary>
        /// <value>
        /// The command to execute when the scan bottom tab item is touched.
        /// </value>
        public Command ScanNavigationCommand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelBase"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="serverDataManager">The server data manager.</param>
        protected ViewModelBase(INavigationService navigationService, IServerDataManager serverDataManager)
        {
            NavigationService = navigationService;
            ServerDataManager = serverDataManager;

            // Retry command initialization.
            RetryCommand = new Command(async () =>
            {
                // Skips the retry while another operation is running, which also prevents two
                // concurrent retries.
                if (IsBusy)
                {
                    return;
                }

                IsLoading = true;

                // If no request has failed yet, _currentFunc is null and this awaits a null task,
                // which throws at runtime.
                await _currentFunc?.Invoke();

                IsLoading = false;
            });

            // Scan navigation command initialization.
            ScanNavigationCommand = new Command(async () =>
            {
                // IsLoading is set before the permission prompt so repeated taps cannot open
                // several dialogs or navigations.
                if (IsBusy)
                {
                    return;
                }

                IsLoading = true;

                PermissionStatus cameraPermissionStatus = await PermissionsHandler.CheckAndRequestPermissionAsync<Permissions.Camera>();

                // When the camera is denied, the command just ends and the user stays on the
                // current page.
                if (cameraPermissionStatus == PermissionStatus.Granted)
                {
                    await NavigationService.NavigateAsync("ScanPage");
                }

                IsLoading = false;
            });
        }

        /// <summary>
        /// Makes a network call using the Sign Lexicon API.
        /// </summary>
        /// <typeparam name="T">The type of the result arrived from the network call.</typeparam>
        /// <param name="task">The network call task.</param>
        /// <param name="onSuccess">The action to execute when the network call succeeds.</param>
        protected async Task MakeRequestAsync<T>(Func<Task<ServerResponse<T>>> task, Action<ServerResponse<T>> onSuccess = null)
        {
            // A null task delegate yields a null task here, and awaiting it throws instead of
            // reaching the null check below.
            ServerResponse<T> response = await task?.Invoke();

            // A null response leaves HasError and ErrorText unchanged.
            if (response == null) return;

            if (response.IsSuccessful)
            {
                HasError = false;
                onSuccess?.Invoke(response);
            }

            else
            {
                HasError = true;
                // An argument-null exception maps to the generic message, any other exception to
                // the internet message, and a non-exception failure to the server message.
                ErrorText = response.Status.IsFromException ? (response.Status.Exception == Exceptions.ARGUMENT_NULL_EXCEPTION ? Localization.GENERIC_ERROR : Localization.INTERNET_ERROR) : Localization.SERVER_ERROR;
                // Retrying repeats the same call and success action; a second failure replaces
                // this delegate with an equivalent one.
                _currentFunc = async () => await MakeRequestAsync(task, onSuccess);
            }
        }

        /// <inheritdoc />
        public virtual void Initialize(INavigationParameters parameters)
        {
        }

        /// <inheritdoc />
        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <inheritdoc />
        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }
    }
}
