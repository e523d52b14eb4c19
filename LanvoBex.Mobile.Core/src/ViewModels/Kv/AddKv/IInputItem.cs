/*
 * Contract for an input item with a fixed placeholder and tip, and settable content and required
 * flag.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    public interface IInputItem
    {
        string PlaceHolder { get;  }

        bool MustInput { get; set; }

        string Content { get; set; }
        string Tip { get; }
    }
}
