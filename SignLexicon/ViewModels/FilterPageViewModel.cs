/*
 * Backs a filter page where the user switches the filter type, picks a video to hand back to the
 * previous page, and switches the app language between English and Italian. The chosen filter is
 * kept in a static field, so it survives the new view model instance created when a language
 * change rebuilds the navigation stack. Initialize queues the data load on the main thread.
 * OnNavigatedTo derives the related videos of a passed video from that data, loading the data
 * itself if it is still null.
 */
using Prism.Commands;
using Prism.Navigation;

using SignLexicon.Implementations.Utilities;
using SignLexicon.Interfaces;
using SignLexicon.Models;
using SignLexicon.Enums;
using SignLexicon.Utilities;

using System;
using System.Collections.Generic;

using Xamarin.Forms;

namespace SignLexicon.ViewModels
{
    public class FilterPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared by every instance of this view model, so an instance created after navigation
        /// starts from the last chosen filter.
        /// </summary>
        private static FilterType _oldFilter;

        private Data _data;
        public bool IsItalian { get => isItalian; set => SetProperty(ref isItalian, value); }
        public Data Data
        {
            get => _data;
            set => SetProperty(ref _data, value);
        }

        private FilterType _currentFilterType;
        public FilterType CurrentFilterType
        {
            get => _currentFilterType; set => SetProperty(ref _currentFilterType, value);
        }

        private List<Video> _relatedVideos;
        public List<Video> RelatedVideos { get => _relatedVideos; set => SetProperty(ref _relatedVideos, value); }


        public Command<FilterType> ChangeFilterTypeCommand { get; }
        public Command<Video> ChosenVideoCommand { get; }
        public DelegateCommand ChangeLanguageToEnglishCommand { get; set; }
        public DelegateCommand ChangeLanguageToItalianCommand { get; set; }

        /// <summary>
        /// Read once when the instance is built, and not updated by the language commands; the page
        /// rebuilt by their navigation gets a new instance that reads the new language.
        /// </summary>
        private bool isItalian = CultureHelper.CurrentLanguage == "it";

        public FilterPageViewModel(INavigationService navigationService, IServerDataManager serverDataManager) : base(navigationService, serverDataManager)
        {
            ChangeFilterTypeCommand = new Command<FilterType>(filter =>
            {
                // None is ignored, so once a filter has been chosen the stored filter never goes
                // back to None.
                if (IsBusy || filter == FilterType.None)
                {
                    return;
                }

                IsBusy = true;

                // Updates the bound property and the shared static field in one step.
                _oldFilter = CurrentFilterType = filter;

                IsBusy = false;
            });

            ChosenVideoCommand = new Command<Video>(async video =>
            {
                if (IsBusy || video is null)
                {
                    return;
                }

                IsBusy = true;

                // Returns the picked video to the previous page under the key "video"; IsBusy
                // blocks repeated taps while the navigation is awaited.
                await NavigationService.GoBackAsync(("video", video));

                IsBusy = false;
            });

            ChangeLanguageToEnglishCommand = new DelegateCommand(async () =>
            {
                // Any language other than "it" already counts as English here, so there is nothing
                // to do.
                if (!IsItalian)
                {
                    return;
                }

                CultureHelper.CurrentLanguage = "en-US";

                
                // The absolute URI replaces the whole navigation stack, so the pages are recreated
                // in the new language, and the static filter restores the user's choice.
                await NavigationService.NavigateAsync("/NavigationPage/VideosPage/FilterPage");
            });

            ChangeLanguageToItalianCommand = new DelegateCommand(async () =>
            {
                if (IsItalian)
                {
                    return;
                }

                CultureHelper.CurrentLanguage = "it";


                await NavigationService.NavigateAsync("/NavigationPage/VideosPage/FilterPage");
            });
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Falls back to the Glossary filter on the first visit, when no filter has been chosen
            // yet.
            CurrentFilterType = _oldFilter == FilterType.None ? FilterType.Glossary : _oldFilter;

            // The data request is queued on the main thread, so Data may still be null when
            // OnNavigatedTo runs: it then asks for the data itself.
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsLoading = true;

                await MakeRequestAsync(
                    async () => await ServerDataManager.GetDataAsync(),
                    serverResponse => Data = serverResponse.Result);

                IsLoading = false;
            });
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("currentVideo", out Video currentVideo) && !(currentVideo is null))
            {
                // The server data manager answers from the data it keeps once loaded; a failed
                // load leaves the list empty and the error with its retry to the queued request.
                Data ??= (await ServerDataManager.GetDataAsync()).Result;

                // Keeps the videos whose Id is in the current video's RelatedVideos, in
                // Data.Videos order: for related ids [7, 3], videos 3 and 7 come back in list
                // order. It is null if Data is still null.
                RelatedVideos = Data?.Videos.FindAll(v => currentVideo.RelatedVideos.Contains(v.Id));
            }
        }
    }
}
