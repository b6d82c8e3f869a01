using Prism;
using Prism.Ioc;
using SignLexicon.Implementations;
using SignLexicon.Interfaces;
using SignLexicon.Views;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace SignLexicon
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Only the XAML uses the toolkit, and XamlC looks for its namespace in the assemblies
        /// that the code references.
        /// </summary>
        private static readonly BindableProperty TouchCommandProperty = TouchEffect.CommandProperty;

        /// <summary>
        /// Loads the converters the pages use, then opens the page that loads the endpoints.
        /// </summary>
        protected override async void OnInitialized()
        {
            InitializeComponent();

            await NavigationService.NavigateAsync("InitializationPage");
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<NavigationPage>();
            containerRegistry.RegisterForNavigation<InitializationPage>();
            containerRegistry.RegisterForNavigation<WelcomePage>();
            containerRegistry.RegisterForNavigation<VideosPage>();
            containerRegistry.RegisterForNavigation<FilterPage>();
            containerRegistry.RegisterForNavigation<VideoPage>();
            containerRegistry.RegisterForNavigation<MenuPage>();
            containerRegistry.RegisterForNavigation<TheProjectPage>();
            containerRegistry.RegisterForNavigation<ScanPage>();
            containerRegistry.RegisterForNavigation<BookCodePage>();

            containerRegistry.RegisterSingleton<ILocalDataManager, LocalDataManager>();
            containerRegistry.RegisterSingleton<IServerDataManager, ServerDataManager>();
        }
    }
}
