using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// A thin horizontal divider line.
    /// </summary>
    public class DividerLayout : BoxView
    {
        public DividerLayout()
        {
            HeightRequest = 1;
            Color = Color.FromHex("#EEEEEE");
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
