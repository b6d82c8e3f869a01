// Stands in for Prism.Forms: only the members the app calls.
using System.Threading.Tasks;
using Prism.Navigation;

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);
    }

    /// <summary>
    /// Shows alerts on the page on top.
    /// </summary>
    internal class PageDialogService : IPageDialogService
    {
        private readonly PrismApplicationBase _application;

        public PageDialogService(PrismApplicationBase application) => _application = application;

        public Task DisplayAlertAsync(string title, string message, string cancelButton) =>
            PageNavigationService.CurrentPage(_application.MainPage).DisplayAlert(title, message, cancelButton);
    }
}
