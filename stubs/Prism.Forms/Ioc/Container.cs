// Stands in for Prism.Forms and its container: only the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Prism.Navigation;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);
    }

    public interface IContainerRegistry
    {
        /// <summary>
        /// Registers a page for navigation under its class name.
        /// </summary>
        void RegisterForNavigation<TView>();

        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;
    }

    /// <summary>
    /// Builds each type with its greediest constructor, resolving the arguments in turn.
    /// </summary>
    internal class Container : IContainerProvider, IContainerRegistry
    {
        private readonly Dictionary<string, Type> _pages = new Dictionary<string, Type>();
        private readonly Dictionary<Type, Type> _singletonTypes = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, object> _singletons = new Dictionary<Type, object>();

        public void RegisterForNavigation<TView>() => _pages[typeof(TView).Name] = typeof(TView);

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => _singletonTypes[typeof(TFrom)] = typeof(TTo);

        internal void RegisterInstance<T>(T instance) => _singletons[typeof(T)] = instance;

        internal Type PageType(string name) =>
            _pages.TryGetValue(name, out Type type) ? type : throw new KeyNotFoundException($"No page is registered as {name}.");

        /// <summary>
        /// Asking for INavigationService through this method gives null in this stub, because no
        /// page is passed; Prism registers a page navigation service with its container, so
        /// resolving it there gives a service.
        /// </summary>
        public object Resolve(Type type) => Resolve(type, null);

        /// <summary>
        /// Resolves a type; an INavigationService argument is the one given.
        /// </summary>
        internal object Resolve(Type type, INavigationService navigationService)
        {
            if (type == typeof(INavigationService))
            {
                return navigationService;
            }

            if (_singletons.TryGetValue(type, out object instance))
            {
                return instance;
            }

            if (_singletonTypes.TryGetValue(type, out Type implementation))
            {
                return _singletons[type] = Construct(implementation, navigationService);
            }

            return Construct(type, navigationService);
        }

        private object Construct(Type type, INavigationService navigationService)
        {
            ConstructorInfo constructor = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType, navigationService)).ToArray());
        }
    }
}
