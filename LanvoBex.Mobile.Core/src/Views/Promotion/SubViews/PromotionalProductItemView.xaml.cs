/*
 * A content view for a promotional product item whose layout comes from its paired XAML and which
 * exposes a bindable theme colour.
 */
using FFImageLoading.Cache;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion.SubViews
{
    public partial class PromotionalProductItemView : ContentView
    {
        /// <summary>
        /// With TwoWay as the default mode, bindings that give no mode also push view-side changes
        /// back to the source.
        /// </summary>
        public static readonly BindableProperty ThemeColorProperty =
            BindableProperty.Create(nameof(ThemeColor), typeof(Color), typeof(PromotionalProductItemView), null, BindingMode.TwoWay);

        public Color ThemeColor
        {
            get
            {
                return (Color)GetValue(ThemeColorProperty);
            }
            set
            {
                SetValue(ThemeColorProperty, value);
            }
        }

        public PromotionalProductItemView()
        {
            // Builds the XAML-defined children.
            InitializeComponent();
        }
    }
}
