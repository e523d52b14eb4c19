/*
 * Contract for a fill-in field with a required flag, content, tip and placeholder text.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public interface IFillinItem
    {
        bool MustInput { get; set; }

        string Content { get; set; }

        string Tip { get; }

        string PlaceHolder { get; }
    }
}
