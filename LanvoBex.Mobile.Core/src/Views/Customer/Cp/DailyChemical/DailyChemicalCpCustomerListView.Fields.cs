using LanvoBex.Mobile.Component.Widget;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.DailyChemical
{
    /// <summary>
    /// The named views InitializeComponent (DailyChemicalCpCustomerListView.InitializeComponent.cs) builds, and the
    /// loaders of its templates: a tab's title (CreateTabItemTemplate), a tab's customer list
    /// (CreateCustomerListTemplate) and the customer row of that list.
    /// </summary>
    public partial class DailyChemicalCpCustomerListView
    {
        private ContentView pageRef;
        private Grid TabLayout;
        private EzTab TopTab;
        private FixCarouselView carouselView;

        private sealed class TabItemTemplateLoader
        {
            internal DailyChemicalCpCustomerListView root;

            internal object LoadDataTemplate() => root.CreateTabItemTemplate().CreateContent();
        }

        private sealed class PageTemplateLoader
        {
            internal DailyChemicalCpCustomerListView root;

            internal object LoadDataTemplate() => root.CreateCustomerListTemplate();
        }

        /// <summary>One customer (a CpCustomerItemModel) of a tab's list.</summary>
        private object CreateCustomerItemCell()
        {
            var name = new Label { FontAttributes = FontAttributes.Bold, TextColor = Color.Black, LineBreakMode = LineBreakMode.TailTruncation };
            name.SetBinding(Label.TextProperty, "Name");

            var code = new Label();
            code.SetBinding(Label.TextProperty, "Code");

            var address = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            address.SetBinding(Label.TextProperty, "AddressInfo.Address");

            var contact = new Label();
            contact.SetBinding(Label.TextProperty, "EmployeeAndContactorDesc");

            var cell = new ViewCell
            {
                View = new StackLayout
                {
                    Padding = new Thickness(16, 12),
                    Spacing = 4,
                    BackgroundColor = Color.White,
                    Children = { name, code, address, contact }
                }
            };
            cell.BindingContextChanged += ItemContextChanged;
            return cell;
        }
    }
}
