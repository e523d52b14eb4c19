/*
 * Provides a reusable reward view with a bindable image and loading flag. It does not close
 * anything itself: taps on its close element are raised as ClosePageTapped, leaving the hosting
 * page to decide how to dismiss.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LanvoBex.Mobile.Core.Views.RedPack
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveCashRewardView : ContentView
    {
        public event EventHandler<EventArgs> ClosePageTapped;

        public ReceiveCashRewardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default comes from the implicit conversion of the image name string to an
        /// ImageSource, so that image shows unless a binding supplies another. OneWay means values
        /// flow only from the binding source into the view.
        /// </summary>
        public static readonly BindableProperty RewardSourceProperty = BindableProperty.Create(
            propertyName: "RewardSource",
            returnType: typeof(ImageSource),
            declaringType: typeof(ReceiveCashRewardView),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue: (ImageSource)"IMAGE_RECEVIE_CASH_REWARD");

        public ImageSource RewardSource
        {
            get { return (ImageSource)GetValue(RewardSourceProperty); }
            set { SetValue(RewardSourceProperty, value); }
        }

        /// <summary>
        /// Starts as false, so the view is not in a loading state until a binding sets it.
        /// </summary>
        public static readonly BindableProperty IsLoadingProperty = BindableProperty.Create(
           propertyName: "IsLoading",
           returnType: typeof(bool),
           declaringType: typeof(ReceiveCashRewardView),
           defaultBindingMode: BindingMode.OneWay,
           defaultValue: false);

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        private void ClosePage_Tapped(object sender, EventArgs e)
        {
            // With no subscribers the null-conditional call makes the tap a no-op. The original
            // event args pass through with this view as sender.
            ClosePageTapped?.Invoke(this, e);
        }


    }
}
