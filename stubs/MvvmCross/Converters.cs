// Stand-in for MvvmCross: value converters. MvxValueConverter<T> hands typed values to the project's
// own Convert/TypedConvertBack overrides; named converters are found among the loaded assemblies.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value;

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }

    public abstract class MvxValueConverter<TFrom> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or mismatched value is passed on as TFrom's default.
            return Convert(value is TFrom typed ? typed : default, targetType, parameter, culture);
        }

        protected virtual object Convert(TFrom value, Type targetType, object parameter, CultureInfo culture) => value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => TypedConvertBack(value, targetType, parameter, culture);

        protected virtual TFrom TypedConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TFrom typed ? typed : default;
    }

    /// <summary>
    /// Converters by name: one added by name, else the loaded non-abstract converter class whose name is
    /// the name itself or the name followed by "Converter" or "ValueConverter".
    /// </summary>
    public class MvxValueConverterRegistry
    {
        public static MvxValueConverterRegistry Instance { get; } = new MvxValueConverterRegistry();

        private readonly ConcurrentDictionary<string, IMvxValueConverter> _converters = new ConcurrentDictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter converter) => _converters[name] = converter;

        public IMvxValueConverter Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            return _converters.GetOrAdd(name, Create);
        }

        private static IMvxValueConverter Create(string name)
        {
            var names = new[] { name, name + "Converter", name + "ValueConverter" };
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetExportedTypes(); } catch { return Type.EmptyTypes; } })
                .FirstOrDefault(t => names.Contains(t.Name) && !t.IsAbstract && !t.ContainsGenericParameters
                                     && typeof(IMvxValueConverter).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
            return type == null ? null : (IMvxValueConverter)Activator.CreateInstance(type);
        }
    }
}
