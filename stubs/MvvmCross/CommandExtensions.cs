// Stand-in for MvvmCross: running a plain ICommand without a parameter (as an IMvxCommand runs), when it can run.
using System.Windows.Input;

namespace MvvmCross.Base
{
    public static class MvxCommandExtensions
    {
        public static void Execute(this ICommand command)
        {
            if (command.CanExecute(null))
                command.Execute(null);
        }
    }
}
