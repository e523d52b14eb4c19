/*
 * Page contract exposing the data-pick view model for its item type.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public interface IDataPickPage<TItem> where TItem : DataPickItemModel
    {
        DataPickBaseViewModel<TItem> Viewmodel { get; }
    }
}
