// Stand-in for Xamarin.CommunityToolkit (UI.Views): LayoutState, the state a view model reports for its layout.
namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum LayoutState
    {
        None,
        Loading,
        Success,
        Error,
        Empty
    }
}
