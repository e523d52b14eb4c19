using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Title bar of the newer pages: BaseToolbar's back button (BackCommand), with the title set
    /// through Title and the right-hand view through RightCustomView.
    /// </summary>
    public class NeoBaseToolBar : BaseToolbar
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(NeoBaseToolBar), null,
                propertyChanged: (bindable, oldValue, newValue) => ((NeoBaseToolBar)bindable).ToolBarTitle = (string)newValue);

        public static readonly BindableProperty RightCustomViewProperty =
            BindableProperty.Create(nameof(RightCustomView), typeof(View), typeof(NeoBaseToolBar), null,
                propertyChanged: (bindable, oldValue, newValue) => ((NeoBaseToolBar)bindable).CustomerView = (View)newValue);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public View RightCustomView
        {
            get => (View)GetValue(RightCustomViewProperty);
            set => SetValue(RightCustomViewProperty, value);
        }
    }
}
