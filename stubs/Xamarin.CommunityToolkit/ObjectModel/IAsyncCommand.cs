// Stand-in for Xamarin.CommunityToolkit (ObjectModel): IAsyncCommand<T>, a command whose work is a Task.
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public interface IAsyncCommand<T> : ICommand
    {
        Task ExecuteAsync(T parameter);
    }
}
