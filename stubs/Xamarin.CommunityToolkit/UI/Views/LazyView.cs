// Stand-in for Xamarin.CommunityToolkit (UI.Views): LazyView<TView>, a placeholder whose real view is only built
// when LoadViewAsync is called.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public abstract class BaseLazyView : ContentView
    {
        public static readonly BindableProperty IsLoadedProperty =
            BindableProperty.Create(nameof(IsLoaded), typeof(bool), typeof(BaseLazyView), false);

        public bool IsLoaded
        {
            get => (bool)GetValue(IsLoadedProperty);
            protected set => SetValue(IsLoadedProperty, value);
        }

        public abstract Task LoadViewAsync();
    }

    public class LazyView<TView> : BaseLazyView where TView : View, new()
    {
        public override Task LoadViewAsync()
        {
            Content = new TView();
            IsLoaded = true;
            return Task.CompletedTask;
        }
    }
}
