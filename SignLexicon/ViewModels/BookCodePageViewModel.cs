/*
 * View model holding only a book code as a bindable property, set through the base class's
 * SetProperty; it passes both services to the base unchanged.
 */
using Prism.Navigation;

using SignLexicon.Interfaces;

namespace SignLexicon.ViewModels
{
    public class BookCodePageViewModel : ViewModelBase
    {
        private string _bookCode;
        public string BookCode
        {
            get => _bookCode;
            set => SetProperty(ref _bookCode, value);
        }

        public BookCodePageViewModel(INavigationService navigationService, IServerDataManager serverDataManager) : base(navigationService, serverDataManager)
        {
        }
    }
}
