// Stand-in for MvvmCross: the IoC container (Mvx.IoCProvider). Singletons and types are registered by
// interface; a type is built through its public constructor with the most parameters it can resolve.
using System;
using System.Collections.Concurrent;
using System.Linq;
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider { get; } = new MvxIoCProvider();
    }
}

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class;
        void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class;
        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;
        void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface;
        void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class;
        bool CanResolve<T>() where T : class;
        bool CanResolve(Type type);
        T Resolve<T>() where T : class;
        object Resolve(Type type);
        bool TryResolve<T>(out T resolved) where T : class;
        T IoCConstruct<T>() where T : class;
        object IoCConstruct(Type type);
    }

    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly ConcurrentDictionary<Type, Func<object>> _factories = new ConcurrentDictionary<Type, Func<object>>();

        public void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
            => _factories[typeof(TInterface)] = () => instance;

        public void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            var lazy = new Lazy<TInterface>(constructor);
            _factories[typeof(TInterface)] = () => lazy.Value;
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterSingleton<TInterface>(() => (TInterface)IoCConstruct(typeof(TType)));

        public void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => _factories[typeof(TInterface)] = () => IoCConstruct(typeof(TType));

        public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
            => _factories[typeof(TInterface)] = constructor;

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type) => _factories.ContainsKey(type);

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (_factories.TryGetValue(type, out var factory))
                return factory();
            throw new InvalidOperationException($"Nothing is registered for {type.FullName}");
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            resolved = _factories.TryGetValue(typeof(T), out var factory) ? (T)factory() : null;
            return resolved != null;
        }

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType) || p.HasDefaultValue));
            if (constructor == null)
                throw new InvalidOperationException($"No constructor of {type.FullName} can be satisfied");
            var arguments = constructor.GetParameters()
                .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                .ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
