using LanvoBex.Mobile.Core.Models.AddCustomer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// The delivery addresses of the add-customer form (the form's DeliveryInfoItems): one row an
    /// address with edit and delete, and a row that adds one.
    /// </summary>
    public class DeliveryInfoLayout : ContentView
    {
        public DeliveryInfoLayout()
        {
            var title = new Label { Text = "收货信息", FontAttributes = FontAttributes.Bold, TextColor = Color.Black, Padding = new Thickness(0, 35, 0, 12) };

            var items = new StackLayout { Spacing = 0 };
            items.SetBinding(BindableLayout.ItemsSourceProperty, "DeliveryInfoItems");
            BindableLayout.SetItemTemplateSelector(items, new DeliveryInfoTemplateSelector());

            Content = new StackLayout { Spacing = 0, Children = { title, items } };
        }

        private class DeliveryInfoTemplateSelector : DataTemplateSelector
        {
            private readonly DataTemplate _deliveryInfo = new DataTemplate(() =>
            {
                var address = new Label { TextColor = Color.Black };
                address.SetBinding(Label.TextProperty, nameof(DeliveryInfoItem.Address));
                var contact = new Label();
                contact.SetBinding(Label.TextProperty, nameof(DeliveryInfoItem.Contact));
                var phone = new Label();
                phone.SetBinding(Label.TextProperty, nameof(DeliveryInfoItem.ContactPhone));
                var edit = new Button { Text = "编辑", BackgroundColor = Color.Transparent };
                edit.SetBinding(Button.CommandProperty, nameof(DeliveryInfoItem.AddDeliverCommand));
                var delete = new Button { Text = "删除", BackgroundColor = Color.Transparent };
                delete.SetBinding(Button.CommandProperty, nameof(DeliveryInfoItem.DeleteCommand));
                return new StackLayout
                {
                    Padding = new Thickness(0, 8),
                    Children =
                    {
                        address,
                        new StackLayout { Orientation = StackOrientation.Horizontal, Children = { contact, phone } },
                        new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, Children = { edit, delete } }
                    }
                };
            });

            private readonly DataTemplate _addDelivery = new DataTemplate(() =>
            {
                var add = new Button { Text = "添加收货信息", BackgroundColor = Color.Transparent };
                add.SetBinding(Button.CommandProperty, nameof(AddDeliveryInfoItem.AddDeliverCommand));
                return add;
            });

            protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            {
                return item is DeliveryInfoItem ? _deliveryInfo : _addDelivery;
            }
        }
    }
}
