/*
 * Loads the grid from its XAML, then gives the list named lvItem a row template built in code:
 * each row shows a cached image of the item's PhotoPath that, when tapped, sends the item to the
 * page's CheckPhotosCommand.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerVisitActiveListView : Grid
    {
        public CustomerVisitActiveListView()
        {
            object item;
            // This must run first, because FindByName only finds lvItem and rootView after the
            // XAML is loaded.
            this.LoadFromXaml(typeof(CustomerVisitActiveListView));
            item = this.FindByName("lvItem");
            // ItemTemplate is set through reflection, so if lvItem has no such property,
            // GetProperty returns null and SetValue throws.
            item.GetType().GetProperty("ItemTemplate").SetValue(item, new DataTemplate(() => {
                var ffImage = new FFImageLoading.Forms.CachedImage
                {DownsampleToViewSize = true, Aspect = Aspect.AspectFill, HorizontalOptions = LayoutOptions.FillAndExpand};
                var relativeLayout = new RelativeLayout();
                ffImage.SetValue(RelativeLayout.WidthConstraintProperty, Constraint.RelativeToParent(parent => parent.Height));
                ffImage.SetValue(RelativeLayout.HeightConstraintProperty, Constraint.RelativeToParent(parent => parent.Width));
                ffImage.SetValue(FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"));
                ffImage.SetValue(FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"));
                ffImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding() {Path = "PhotoPath" });
                var tapGestureRecognizer = new TapGestureRecognizer();
                // The source is rootView because each row's binding context is its own item, not
                // the object that holds the command.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding() {Path = "BindingContext.CheckPhotosCommand", Source = this.FindByName("rootView") });
                tapGestureRecognizer.NumberOfTapsRequired = 1;
                // The path "." passes the row's whole item as the command parameter.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding() {Path = "." });
                ffImage.GestureRecognizers.Add(tapGestureRecognizer);
                relativeLayout.Children.Add(ffImage);
                return relativeLayout;
            }));
        }
    }
}
