using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    /// <summary>
    /// The bindable properties of IInputElement, shared by the input row views so that one
    /// property serves them all. Content binds two-way, so typed text flows back to the item.
    /// </summary>
    public static class InputElement
    {
        public static readonly BindableProperty TipProperty =
            BindableProperty.Create(nameof(IInputElement.Tip), typeof(string), typeof(IInputElement), default(string));

        public static readonly BindableProperty MustInputProperty =
            BindableProperty.Create(nameof(IInputElement.MustInput), typeof(bool), typeof(IInputElement), false);

        public static readonly BindableProperty PlaceHolderProperty =
            BindableProperty.Create(nameof(IInputElement.PlaceHolder), typeof(string), typeof(IInputElement), Resource.PalceHolder_Please_Input);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(IInputElement.Content), typeof(string), typeof(IInputElement), default(string), BindingMode.TwoWay);
    }
}
