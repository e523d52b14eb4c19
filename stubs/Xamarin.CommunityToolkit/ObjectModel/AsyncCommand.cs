// Stand-in for Xamarin.CommunityToolkit (ObjectModel): AsyncCommand / AsyncCommand<T>.
// Execute starts the task without waiting for it; a fault goes to onException (or is written to the console).
// canExecute answers CanExecute, which buttons and EventToCommandBehavior ask before running the command.
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public abstract class BaseAsyncCommand
    {
        readonly Func<object, bool> _canExecute;
        readonly Action<Exception> _onException;
        readonly bool _continueOnCapturedContext;

        private protected BaseAsyncCommand(Func<object, bool> canExecute, Action<Exception> onException, bool continueOnCapturedContext)
        {
            _canExecute = canExecute;
            _onException = onException;
            _continueOnCapturedContext = continueOnCapturedContext;
        }

        // Never raised: the callers build a new command when the answer of canExecute changes.
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => _canExecute?.Invoke(parameter) ?? true;

        private protected async void Run(Func<Task> start)
        {
            try
            {
                await start().ConfigureAwait(_continueOnCapturedContext);
            }
            catch (Exception ex)
            {
                if (_onException != null)
                    _onException(ex);
                else
                    Console.WriteLine($"[command error] {ex}");
            }
        }
    }

    public class AsyncCommand : BaseAsyncCommand, ICommand
    {
        readonly Func<Task> _execute;

        public AsyncCommand(Func<Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : base(canExecute, onException, continueOnCapturedContext)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : this(execute, canExecute == null ? null : new Func<object, bool>(_ => canExecute()), onException, continueOnCapturedContext)
        {
        }

        public AsyncCommand(Func<Task> execute, Action<Exception> onException)
            : this(execute, (Func<object, bool>)null, onException)
        {
        }

        public Task ExecuteAsync() => _execute();

        public void Execute(object parameter) => Run(ExecuteAsync);
    }

    public class AsyncCommand<T> : BaseAsyncCommand, IAsyncCommand<T>
    {
        readonly Func<T, Task> _execute;

        public AsyncCommand(Func<T, Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : base(canExecute, onException, continueOnCapturedContext)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public Task ExecuteAsync(T parameter) => _execute(parameter);

        public void Execute(object parameter)
        {
            var value = ToParameter(parameter);
            Run(() => ExecuteAsync(value));
        }

        // Event args and bound items arrive as T; a XAML CommandParameter arrives as text, so numbers and enum
        // names are turned into T.
        static T ToParameter(object parameter)
        {
            if (parameter is T value)
                return value;
            if (parameter == null && default(T) == null)
                return default;

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum && parameter is string name)
                return (T)Enum.Parse(type, name);
            if (parameter is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                return (T)Convert.ChangeType(parameter, type, CultureInfo.InvariantCulture);

            throw new InvalidCastException($"Invalid type for parameter. Expected Type: {typeof(T)}, but received Type: {parameter?.GetType()}");
        }
    }
}
