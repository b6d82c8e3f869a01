/*
 * Startup view model that, on initialization, requests the data endpoints and then navigates to
 * the welcome page, with IsLoading set while the request runs.
 */
using Prism.Navigation;

using SignLexicon.Implementations.Utilities;
using SignLexicon.Interfaces;
using SignLexicon.Models;

using System;


namespace SignLexicon.ViewModels
{
    public class InitializationPageViewModel : ViewModelBase
    {
        public InitializationPageViewModel(INavigationService navigationService, IServerDataManager serverDataManager) : base(navigationService, serverDataManager)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            IsLoading = true;

            await MakeRequestAsync(
                async () => await ServerDataManager.GetDataEndpointsAsync(),
                _ => NavigationService.NavigateAsync("/NavigationPage/WelcomePage"));

            IsLoading = false;
        }
    }
}
