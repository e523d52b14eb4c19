using System;
using System.Windows.Input;

namespace LanvoBex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Command built from two callbacks; without CanExecuteCallback it can always run.
    /// </summary>
    public class GenericCommand : ICommand
    {
        public Func<object, bool> CanExecuteCallback { get; set; }

        public Action<object> ExecuteCallback { get; set; }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return CanExecuteCallback?.Invoke(parameter) ?? true;
        }

        public void Execute(object parameter)
        {
            ExecuteCallback?.Invoke(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
