// Stands in for Prism.Forms: only the members the app calls.
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prism.Navigation.Xaml
{
    /// <summary>
    /// A command that navigates from the page holding the element it was set on.
    /// </summary>
    public abstract class NavigationExtensionBase : IMarkupExtension<ICommand>, ICommand
    {
        private Element _target;

        public event EventHandler CanExecuteChanged { add { } remove { } }

        /// <summary>
        /// Always true here; Prism blocks the command while its own navigation is still running.
        /// </summary>
        public bool CanExecute(object parameter) => true;

        /// <summary>
        /// The parameter is ignored here; Prism passes it on as navigation parameters.
        /// </summary>
        public async void Execute(object parameter)
        {
            Element element = _target;
            while (!(element is Page))
            {
                element = element.Parent;
            }

            await Navigate(PrismApplicationBase.Current.NavigationServiceOf((Page)element));
        }

        public ICommand ProvideValue(IServiceProvider serviceProvider)
        {
            _target = (Element)((IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget))).TargetObject;
            return this;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

        protected abstract Task Navigate(INavigationService navigationService);
    }

    [ContentProperty(nameof(Name))]
    public class NavigateToExtension : NavigationExtensionBase
    {
        public string Name { get; set; }

        protected override Task Navigate(INavigationService navigationService) => navigationService.NavigateAsync(Name);
    }

    public class GoBackExtension : NavigationExtensionBase
    {
        protected override Task Navigate(INavigationService navigationService) => navigationService.GoBackAsync();
    }
}
