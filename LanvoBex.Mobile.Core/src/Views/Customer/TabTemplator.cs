/*
 * Chooses a customer-tab view by business line: each template wraps a new list view in a flat,
 * unpadded Frame, and OnSelectTemplate maps the item's business line to the matching template.
 */
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public class TabTemplator : DataTemplateSelector
    {
        public DataTemplate Fb { get; }
        public DataTemplate Cp { get; }
 
        public TabTemplator()
        {
            // The factory runs each time content is created from the template, so each use builds
            // its own CustomerListPage.
            Fb = new DataTemplate(() =>
            {
                var frame = new Frame
                {
                    Padding = 0,
                    CornerRadius = 0,
                    HasShadow = false,
                    Content = new CustomerListPage()
                };

                return frame;
            });

            Cp = new DataTemplate(() =>
            {
                var frame = new Frame
                {
                    Padding = 0,
                    CornerRadius = 0,
                    HasShadow = false,
                    Content = new CpCustomerListView()
                };

                return frame;
            });
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An item that is not a TabCustomerViewModel becomes null, and the null-conditional
            // below sends it to the default case.
            var model = item as ViewModels.Customer.TabCustomerViewModel;

            switch (model?.BusinessLine)
            {
                case BusinessLineEnum.Cp:
                    return Cp;
                case BusinessLineEnum.Fb:
                    return Fb;
                // Null is returned for a null item and for any business line other than Cp or Fb.
                default:
                    return null;
            }
        }
    }
}
