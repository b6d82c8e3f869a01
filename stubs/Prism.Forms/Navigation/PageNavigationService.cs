// Stands in for Prism.Forms: only the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Navigation
{
    /// <summary>
    /// The navigation service of one page: relative navigation starts from that page.
    /// </summary>
    public class PageNavigationService : INavigationService
    {
        private readonly PrismApplicationBase _application;
        private readonly Page _page;

        public PageNavigationService(PrismApplicationBase application, Page page)
        {
            _application = application;
            _page = page;
        }

        /// <summary>
        /// Path segments are used as page names as they stand, so a query string is not parsed as
        /// Prism does, and failures throw instead of returning a result.
        /// </summary>
        public async Task NavigateAsync(string name, params (string Key, object Value)[] parameters)
        {
            var navigationParameters = new NavigationParameters(parameters);
            Page left = CurrentPage(_application.MainPage);
            List<Page> pages = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(_application.CreatePage).ToList();

            foreach (Page page in pages)
            {
                Notify<IInitialize>(page, aware => aware.Initialize(navigationParameters));
            }

            if (name.StartsWith("/") || _application.MainPage is null)
            {
                // Each page after a NavigationPage goes onto that NavigationPage's stack.
                NavigationPage holder = pages[0] as NavigationPage;
                foreach (Page page in pages.Skip(1))
                {
                    // Pushes without animation here; Prism animates by default.
                    await holder.PushAsync(page, false);
                    holder = page as NavigationPage ?? holder;
                }

                _application.MainPage = pages[0];
            }
            else
            {
                // Relative navigation needs the page to sit in a NavigationPage here; Prism pushes
                // modally otherwise.
                var holder = (NavigationPage)_page.Parent;
                foreach (Page page in pages)
                {
                    await holder.PushAsync(page, false);
                }
            }

            Notify<INavigatedAware>(left, aware => aware.OnNavigatedFrom(navigationParameters));

            foreach (Page page in pages)
            {
                Notify<INavigatedAware>(page, aware => aware.OnNavigatedTo(navigationParameters));
            }
        }

        public async Task GoBackAsync(params (string Key, object Value)[] parameters)
        {
            var navigationParameters = new NavigationParameters(parameters);
            var holder = (NavigationPage)_page.Parent;
            Page popped = await holder.PopAsync(false);

            Notify<INavigatedAware>(popped, aware => aware.OnNavigatedFrom(navigationParameters));
            Notify<INavigatedAware>(holder.CurrentPage, aware => aware.OnNavigatedTo(navigationParameters));
        }

        /// <summary>
        /// The page on top: the last one pushed onto the main NavigationPage, if it is one.
        /// </summary>
        internal static Page CurrentPage(Page mainPage) => mainPage is NavigationPage navigationPage ? navigationPage.CurrentPage : mainPage;

        private static void Notify<T>(Page page, Action<T> action)
        {
            if (page?.BindingContext is T aware)
            {
                action(aware);
            }
        }
    }
}
