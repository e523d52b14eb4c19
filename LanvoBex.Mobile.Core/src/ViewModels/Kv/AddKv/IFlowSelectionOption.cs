/*
 * Contract for a selectable option with text and a checked state.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    public interface IFlowSelectionOption
    {
        string Text { get; set; }

        bool IsChecked { get; set; }
    }
}
