// Stand-in for MvvmCross binding: the binding context that owners (views, view holders) carry, and the
// fluent binding set (Bind(target).For(...).To(...).WithConversion(...), Apply). An applied binding
// reads the source property from the context's DataContext, converts it and sets the target property,
// again whenever the DataContext or that source property changes.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Converters;

namespace MvvmCross.Base
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }
}

namespace MvvmCross.Binding
{
    /// <summary>
    /// Target names that are no property of the target (e.g. "Visible" on a platform view): the platform
    /// registers how such a value is set.
    /// </summary>
    public static class MvxCustomBindingRegistry
    {
        private static readonly ConcurrentDictionary<(Type, string), Action<object, object>> _setters =
            new ConcurrentDictionary<(Type, string), Action<object, object>>();

        public static void Register<TTarget>(string name, Action<TTarget, object> setValue)
            => _setters[(typeof(TTarget), name)] = (target, value) => setValue((TTarget)target, value);

        internal static Action<object, object> Find(Type targetType, string name)
        {
            for (var type = targetType; type != null; type = type.BaseType)
                if (_setters.TryGetValue((type, name), out var setter))
                    return setter;
            return null;
        }
    }
}

namespace MvvmCross.Binding.Extensions
{
    /// <summary>Count and index into a plain (non-generic) enumerable.</summary>
    public static class MvxEnumerableExtensions
    {
        public static int Count(this IEnumerable enumerable)
        {
            if (enumerable == null)
                return 0;
            if (enumerable is ICollection collection)
                return collection.Count;
            var count = 0;
            foreach (var _ in enumerable)
                count++;
            return count;
        }

        public static object ElementAt(this IEnumerable enumerable, int position)
        {
            if (enumerable is IList list)
                return list[position];
            var index = 0;
            foreach (var item in enumerable)
            {
                if (index++ == position)
                    return item;
            }
            throw new ArgumentOutOfRangeException(nameof(position));
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;
        void RegisterBinding(object target, IDisposable binding);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<IDisposable> _bindings = new List<IDisposable>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RegisterBinding(object target, IDisposable binding) => _bindings.Add(binding);

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget owner)
            where TOwningTarget : class, IMvxBindingContextOwner
            => new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(owner);
    }

    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<IMvxFluentBindingDescription> _descriptions = new List<IMvxFluentBindingDescription>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target) where TTarget : class
        {
            var description = new MvxFluentBindingDescription<TTarget, TSource>(target);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            var context = _owner.BindingContext;
            if (context == null)
                throw new InvalidOperationException($"{typeof(TOwningTarget).Name} has no binding context to apply bindings to");
            foreach (var description in _descriptions)
                context.RegisterBinding(description.Target, new MvxFluentBinding(context, description));
            _descriptions.Clear();
        }
    }

    internal interface IMvxFluentBindingDescription
    {
        object Target { get; }
        string TargetName { get; }
        string SourcePath { get; }
        IMvxValueConverter Converter { get; }
        object ConverterParameter { get; }
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxFluentBindingDescription where TTarget : class
    {
        private readonly TTarget _target;
        private string _targetName;
        private string _sourcePath;
        private IMvxValueConverter _converter;
        private object _converterParameter;

        public MvxFluentBindingDescription(TTarget target)
        {
            _target = target;
        }

        /// <summary>A target property or custom binding name.</summary>
        public MvxFluentBindingDescription<TTarget, TSource> For(string targetName)
        {
            _targetName = targetName;
            return this;
        }

        /// <summary>t => t.Property, or t => t.BindXxx() that gives a custom binding name.</summary>
        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
        {
            var path = PathOf(targetProperty.Body);
            _targetName = path ?? targetProperty.Compile()(_target) as string;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePath)
        {
            _sourcePath = sourcePath;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
        {
            _sourcePath = PathOf(sourceProperty.Body) ?? string.Empty;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
        {
            _converter = converter;
            _converterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null)
        {
            var converter = MvxValueConverterRegistry.Instance.Find(converterName);
            if (converter == null)
                Console.WriteLine($"[mvx] no value converter named {converterName}");
            return WithConversion(converter, converterParameter);
        }

        object IMvxFluentBindingDescription.Target => _target;
        string IMvxFluentBindingDescription.TargetName => _targetName;
        string IMvxFluentBindingDescription.SourcePath => _sourcePath;
        IMvxValueConverter IMvxFluentBindingDescription.Converter => _converter;
        object IMvxFluentBindingDescription.ConverterParameter => _converterParameter;

        /// <summary>"A.B" for x => x.A.B; null when the body is no member chain on the parameter.</summary>
        private static string PathOf(Expression body)
        {
            while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            var names = new Stack<string>();
            while (body is MemberExpression member)
            {
                names.Push(member.Member.Name);
                body = member.Expression;
            }
            return body is ParameterExpression ? string.Join(".", names) : null;
        }
    }

    /// <summary>One applied binding: source path on the DataContext to the target property.</summary>
    internal sealed class MvxFluentBinding : IDisposable
    {
        private readonly IMvxBindingContext _context;
        private readonly IMvxFluentBindingDescription _description;
        private readonly string[] _path;
        private INotifyPropertyChanged _observed;

        public MvxFluentBinding(IMvxBindingContext context, IMvxFluentBindingDescription description)
        {
            _context = context;
            _description = description;
            _path = string.IsNullOrEmpty(description.SourcePath) ? Array.Empty<string>() : description.SourcePath.Split('.');
            _context.DataContextChanged += OnDataContextChanged;
            OnDataContextChanged(this, EventArgs.Empty);
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            if (_observed != null)
                _observed.PropertyChanged -= OnSourcePropertyChanged;
            _observed = _context.DataContext as INotifyPropertyChanged;
            if (_observed != null)
                _observed.PropertyChanged += OnSourcePropertyChanged;
            Update();
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_path.Length == 0 || string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _path[0])
                Update();
        }

        private void Update()
        {
            var source = _context.DataContext;
            if (source == null)
                return;
            object value = source;
            foreach (var name in _path)
            {
                if (value == null)
                    break;
                value = value.GetType().GetProperty(name)?.GetValue(value);
            }
            SetTarget(value);
        }

        private void SetTarget(object value)
        {
            var target = _description.Target;
            var property = target.GetType().GetProperty(_description.TargetName ?? string.Empty, BindingFlags.Public | BindingFlags.Instance);
            var targetType = property?.PropertyType ?? typeof(object);
            if (_description.Converter != null)
                value = _description.Converter.Convert(value, targetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
            if (property != null && property.CanWrite)
            {
                // A value the target can't take is reported, as MvvmCross reports a failed binding, and not set.
                try
                {
                    property.SetValue(target, ChangeType(value, targetType));
                }
                catch (Exception e) when (e is InvalidCastException || e is ArgumentException || e is FormatException)
                {
                    Console.WriteLine($"[mvx] {target.GetType().Name}.{_description.TargetName} can't take {value}");
                }
                return;
            }
            var setter = MvxCustomBindingRegistry.Find(target.GetType(), _description.TargetName);
            if (setter != null)
                setter(target, value);
            else
                Console.WriteLine($"[mvx] {target.GetType().Name} has no binding target {_description.TargetName}");
        }

        private static object ChangeType(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value == null && type.IsValueType ? Activator.CreateInstance(type) : value;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying == typeof(string))
                return value.ToString();
            return value is IConvertible ? System.Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture) : value;
        }

        public void Dispose()
        {
            _context.DataContextChanged -= OnDataContextChanged;
            if (_observed != null)
                _observed.PropertyChanged -= OnSourcePropertyChanged;
            _observed = null;
        }
    }
}
