/*
 * Collects a positive decimal amount for issuing a coupon to a customer and returns it as the
 * popup's result, or null when cancelled. Submitting ignores empty or non-positive input and shows
 * an error label when the amount exceeds the optional maximum. Any later change to Value hides
 * that error again.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponIssuePopup : Xamarin.CommunityToolkit.UI.Views.Popup<object>
    {
        public static readonly BindableProperty CouponTypeProperty =
            BindableProperty.Create("CouponType", typeof(string), typeof(CouponIssuePopup));

        /// <summary>
        /// Value binds two-way by default, and its change callback clears any visible error.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value", typeof(decimal?), typeof(CouponIssuePopup), defaultBindingMode: BindingMode.TwoWay, propertyChanged: HandleValueChanged);

        public static readonly BindableProperty CustomerNameProperty =
            BindableProperty.Create("CustomerName", typeof(string), typeof(CouponIssuePopup));

        public CouponIssuePopup(string customerName, string couponType, decimal? maximumValue = null)
        {
            InitializeComponent();

            CouponType = couponType;
            CustomerName = customerName;
            MaximumValue = maximumValue;
        }

        public string CouponType
        {
            get => (string)GetValue(CouponTypeProperty);
            set => SetValue(CouponTypeProperty, value);
        }

        public decimal? Value
        {
            get => (decimal?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Runs after every change of Value, so editing after a rejected submit removes the stale
        /// limit message.
        /// </summary>
        private static void HandleValueChanged(BindableObject bindableObject, object oldValue, object newValue)
        {
            if (!(bindableObject is CouponIssuePopup popup))
            {
                return;
            }

            // NOTE: 隐藏错误提示信息.
            if (popup.ErrorMessageLabel.IsVisible)
            {
                popup.ErrorMessageLabel.Text = string.Empty;
                popup.ErrorMessageLabel.IsVisible = false;
            }
        }

        /// <summary>
        /// Null means no upper limit, because the lifted comparison in OnSubmitButtonClicked is
        /// false against null.
        /// </summary>
        private decimal? MaximumValue { get; }

        public string CustomerName
        {
            get => (string)GetValue(CustomerNameProperty);
            set => SetValue(CustomerNameProperty, value);
        }

        private void OnCancelButtonClicked(object sender, EventArgs args)
        {
            // A null result tells the caller nothing was chosen.
            Dismiss(null);
        }

        private void OnSubmitButtonClicked(object sender, EventArgs args)
        {
            // Null, zero or negative input leaves the popup open without any message.
            if (Value == null || Value.Value <= 0)
            {
                return;
            }

            // With a maximum of 100, entering 150 shows the error; with no maximum, 150 passes.
            if (Value > MaximumValue)
            {
                ErrorMessageLabel.Text = $"输入的数量/金额超过限制: {MaximumValue}";
                ErrorMessageLabel.IsVisible = true;

                return;
            }

            // The accepted amount becomes the popup's result as a boxed decimal.
            Dismiss(Value);
        }
    }
}
