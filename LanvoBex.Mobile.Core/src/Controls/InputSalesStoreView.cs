using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Body of the sales and stock input alert: sales volume, stock and supplier of one product,
    /// bound two-way to SalesVolume, StoreVolume and SupplierName of its binding context.
    /// </summary>
    public class InputSalesStoreView : StackLayout
    {
        public InputSalesStoreView()
        {
            Padding = new Thickness(16, 0);
            AddRow("销量", "SalesVolume", Keyboard.Numeric);
            AddRow("库存", "StoreVolume", Keyboard.Numeric);
            AddRow("供应商", "SupplierName", Keyboard.Default);
        }

        private void AddRow(string tip, string path, Keyboard keyboard)
        {
            var entry = new BorderlessEntry { Keyboard = keyboard, Placeholder = "请输入", HorizontalOptions = LayoutOptions.FillAndExpand };
            entry.SetBinding(Entry.TextProperty, new Binding(path, BindingMode.TwoWay));
            Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 8),
                Children = { new Label { Text = tip, WidthRequest = 80, VerticalTextAlignment = TextAlignment.Center }, entry }
            });
        }
    }
}
