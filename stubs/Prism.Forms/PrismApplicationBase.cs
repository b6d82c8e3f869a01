// Stands in for Prism.Forms: only the members the app calls.
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism")]
[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm")]
[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Navigation.Xaml")]

namespace Prism
{
    public abstract class PrismApplicationBase : Application
    {
        private readonly Container _container = new Container();

        public static new PrismApplicationBase Current => (PrismApplicationBase)Application.Current;

        public IContainerProvider Container => _container;

        protected INavigationService NavigationService { get; }

        protected PrismApplicationBase()
        {
            _container.RegisterInstance<IPageDialogService>(new PageDialogService(this));
            RegisterTypes(_container);
            NavigationService = new PageNavigationService(this, null);
            OnInitialized();
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        /// <summary>
        /// Makes a registered page, with its view model when the page has none yet.
        /// </summary>
        internal Page CreatePage(string name)
        {
            var page = (Page)_container.Resolve(_container.PageType(name));
            page.BindingContext ??= CreateViewModel(page);
            return page;
        }

        /// <summary>
        /// Finds the view model by name (Views.XPage to ViewModels.XPageViewModel) and builds it
        /// with a navigation service bound to the page; null when there is none.
        /// </summary>
        internal object CreateViewModel(Page page)
        {
            var type = page.GetType().Assembly.GetType(page.GetType().FullName.Replace(".Views.", ".ViewModels.") + "ViewModel");
            return type is null ? null : _container.Resolve(type, new PageNavigationService(this, page));
        }

        internal INavigationService NavigationServiceOf(Page page) => new PageNavigationService(this, page);
    }

    public abstract class PrismApplication : PrismApplicationBase
    {
    }
}
