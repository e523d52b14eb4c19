/*
 * Contract for an input element whose tip, required flag, placeholder and content are all
 * settable.
 */
namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    public interface IInputElement
    {
        string Tip { get; set; }


        bool MustInput { get; set; }

        string PlaceHolder { get; set; }

        string Content { get; set; }
    }
}
