namespace SignLexicon.ViewModels
{
    using System.Windows.Input;
    using Prism.Navigation;
    using SignLexicon.Interfaces;
    using Xamarin.Forms;

    /// <summary>
    /// Represents the view model associated with the MenuPage.
    /// </summary>
    /// <seealso cref="SignLexicon.ViewModels.ViewModelBase" />
    public class MenuPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing field for IlProgetto; the property raises change notifications through
        /// SetProperty so bound labels refresh.
        /// </summary>
        private string _ilProgetto;

        /// <summary>
        /// Gets or sets the IlProgetto.
        /// </summary>
        /// <value>
        /// A string corresponding to the information and copyrights
        /// of the project.
        /// </value>
        public string IlProgetto
        {
            get => _ilProgetto;
            set => SetProperty(ref _ilProgetto, value);
        }

        /// <summary>
        /// Gets or sets the TheProjectTappedCommand.
        /// </summary>
        /// <value>
        /// The command to execute when The Project label has been tapped
        /// (TAP Gesture).
        /// </value>
        public ICommand TheProjectTappedCommand { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuPageViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="serverDataManager">The server data manager.</param>
        public MenuPageViewModel(INavigationService navigationService, IServerDataManager serverDataManager)
            : base(navigationService, serverDataManager)
        {
            // Uses the constructor's navigationService argument rather than the inherited
            // property; both refer to the same injected instance.
            TheProjectTappedCommand = new Command(() =>
            {
                // The returned task is not awaited, so a navigation failure is not observed here
                // and repeated taps can start more than one navigation.
                navigationService.NavigateAsync("TheProjectPage");
            });
        }
    }
}
