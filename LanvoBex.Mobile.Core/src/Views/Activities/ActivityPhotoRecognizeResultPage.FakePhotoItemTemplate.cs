/*
 * Defines, as part of the page class, a list item template that shows four values from a
 * FakePhotoItemModel as labels stacked vertically, each label bound by property name to the item's
 * binding context.
 */
using Refit;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Core.ViewModels.Activities.Recognition;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ActivityPhotoRecognizeResultPage : ContentPage
    {
        private static DataTemplate CreateFakePhotoItemTemplate()
        {
            // Xamarin.Forms runs this factory each time it realizes an item, so every item gets
            // its own labels, and the bindings resolve against that item's binding context.
            return new DataTemplate(() =>
            {
                var shopNameLabel = new Label();
                // The nameof keeps the binding path in step if the model property is renamed.
                shopNameLabel.SetBinding(Label.TextProperty, nameof(FakePhotoItemModel.ShopName));

                var userNameLabel = new Label();
                userNameLabel.SetBinding(Label.TextProperty, nameof(FakePhotoItemModel.UserName));

                var userAccountLabel = new Label();
                userAccountLabel.SetBinding(Label.TextProperty, nameof(FakePhotoItemModel.UserAccount));

                var checkTimeLabel = new Label();
                checkTimeLabel.SetBinding(Label.TextProperty, nameof(FakePhotoItemModel.CheckTime));

                // StackLayout defaults to vertical, so child order sets display order: shop name,
                // user name, account, then check time.
                return new StackLayout
                {
                    Children =
                    {
                        shopNameLabel,
                        userNameLabel,
                        userAccountLabel,
                        checkTimeLabel
                    }
                };
            });
        }
    }
}
