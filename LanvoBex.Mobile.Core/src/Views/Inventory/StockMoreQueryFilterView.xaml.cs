/*
 * A filter layout whose XAML is loaded on construction and which holds one lazily created picker
 * popup.
 */
using LanvoBex.Mobile.Core.Views.Common;
using System;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Component.Widget;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockMoreQueryFilterView : FilterContentLayout
    {
        /// <summary>
        /// The popup is built only when Value is first read.
        /// </summary>
        private readonly Lazy<PickBussinessPopup> _bussinessPopupLazy = new Lazy<PickBussinessPopup>(() => new PickBussinessPopup());
        public StockMoreQueryFilterView()
        {
            // Builds the compiled XAML's elements, which are not available before this call.
            InitializeComponent();
        }
    }
}
