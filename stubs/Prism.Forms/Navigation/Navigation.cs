// Stands in for Prism.Forms: only the members the app calls.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        /// <summary>
        /// Navigates to a page by its registered name, or rebuilds the whole stack from an
        /// absolute URI such as "/NavigationPage/VideosPage".
        /// </summary>
        Task NavigateAsync(string name, params (string Key, object Value)[] parameters);

        Task GoBackAsync(params (string Key, object Value)[] parameters);
    }

    public interface INavigationParameters
    {
        bool TryGetValue<T>(string key, out T value);
    }

    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface INavigatedAware
    {
        void OnNavigatedTo(INavigationParameters parameters);

        void OnNavigatedFrom(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    public class NavigationParameters : INavigationParameters
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public NavigationParameters(params (string Key, object Value)[] parameters)
        {
            foreach (var (key, value) in parameters)
            {
                _values[key] = value;
            }
        }

        /// <summary>
        /// True when the key was given with a value of type T, or with null.
        /// </summary>
        public bool TryGetValue<T>(string key, out T value)
        {
            bool found = _values.TryGetValue(key, out object stored) && (stored is T || stored is null);
            value = stored is T typed ? typed : default;
            return found;
        }
    }
}
