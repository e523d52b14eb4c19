// Stand-in for Xamarin.CommunityToolkit (ObjectModel): AsyncCommand / AsyncCommand<T>.
// Execute starts the task without waiting; a fault goes to onException (or is written to the console).
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public abstract class BaseAsyncCommand
    {
        readonly Func<object, bool> _canExecute;
        readonly Action<Exception> _onException;
        readonly bool _continueOnCapturedContext;
        readonly WeakEventManager _eventManager = new WeakEventManager();

        protected BaseAsyncCommand(Func<object, bool> canExecute, Action<Exception> onException, bool continueOnCapturedContext)
        {
            _canExecute = canExecute;
            _onException = onException;
            _continueOnCapturedContext = continueOnCapturedContext;
        }

        public event EventHandler CanExecuteChanged
        {
            add => _eventManager.AddEventHandler(value);
            remove => _eventManager.RemoveEventHandler(value);
        }

        public bool CanExecute(object parameter) => _canExecute?.Invoke(parameter) ?? true;

        public void RaiseCanExecuteChanged()
        {
            if (Device.IsInvokeRequired)
                Device.BeginInvokeOnMainThread(() => _eventManager.HandleEvent(this, EventArgs.Empty, nameof(CanExecuteChanged)));
            else
                _eventManager.HandleEvent(this, EventArgs.Empty, nameof(CanExecuteChanged));
        }

        protected async void Run(Task task)
        {
            try
            {
                await task.ConfigureAwait(_continueOnCapturedContext);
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

    public class AsyncCommand : BaseAsyncCommand, IAsyncCommand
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

        public Task ExecuteAsync() => _execute();

        public void Execute(object parameter) => Run(ExecuteAsync());
    }

    public class AsyncCommand<T> : BaseAsyncCommand, IAsyncCommand<T>
    {
        readonly Func<T, Task> _execute;

        public AsyncCommand(Func<T, Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : base(canExecute, onException, continueOnCapturedContext)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public AsyncCommand(Func<T, Task> execute, Func<bool> canExecute, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : this(execute, canExecute == null ? null : new Func<object, bool>(_ => canExecute()), onException, continueOnCapturedContext)
        {
        }

        public Task ExecuteAsync(T parameter) => _execute(parameter);

        public void Execute(object parameter)
        {
            if (parameter is T value)
                Run(ExecuteAsync(value));
            else if (parameter == null && default(T) == null)
                Run(ExecuteAsync(default));
            else if (TryConvert(parameter, out var converted))
                Run(ExecuteAsync(converted));
            else
                throw new InvalidCommandParameterException(typeof(T), parameter?.GetType());
        }

        // A XAML CommandParameter arrives as text; numbers and enum names are turned into T.
        static bool TryConvert(object parameter, out T value)
        {
            value = default;
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type.IsEnum && parameter is string name)
                    value = (T)Enum.Parse(type, name);
                else if (parameter is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                    value = (T)Convert.ChangeType(parameter, type, System.Globalization.CultureInfo.InvariantCulture);
                else
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class InvalidCommandParameterException : Exception
    {
        public InvalidCommandParameterException(Type expected, Type actual)
            : base($"Invalid type for parameter. Expected Type: {expected}, but received Type: {actual}")
        {
        }
    }
}
