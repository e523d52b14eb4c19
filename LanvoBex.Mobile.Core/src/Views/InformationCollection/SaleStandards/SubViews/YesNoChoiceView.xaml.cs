/*
 * A Grid control whose tap handler writes a parsed true or false tap parameter into YesNo; YesNo
 * binds two-way, so the choice flows back to the bound source, while Tip and IsMustRequired bind
 * one-way for display.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YesNoChoiceView : Grid
    {
        public static readonly BindableProperty TipProperty = BindableProperty.Create("Tip",
            typeof(string),
            typeof(YesNoChoiceView),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty IsMustRequiredProperty = BindableProperty.Create("IsMustRequired",
               typeof(bool),
               typeof(YesNoChoiceView),
               defaultValue: false,
               defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// With no default value given, YesNo starts false, so "no" appears chosen until a tap or
        /// the binding says otherwise.
        /// </summary>
        public static readonly BindableProperty YesNoProperty = BindableProperty.Create("YesNo", typeof(bool), typeof(YesNoChoiceView), defaultBindingMode: BindingMode.TwoWay);

        public bool YesNo
        {
            get => (bool)GetValue(YesNoProperty);
            set => SetValue(YesNoProperty, value);
        }
        public bool IsMustRequired
        {
            get => (bool)GetValue(IsMustRequiredProperty);
            set => SetValue(IsMustRequiredProperty, value);
        }
        public string Tip
        {
            get => (string)GetValue(TipProperty);
            set => SetValue(TipProperty, value);
        }

        public YesNoChoiceView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tap's parameter, not the sender, decides the value, so one handler can serve both
        /// options.
        /// </summary>
        private void YesTapped(object sender, EventArgs eventArgs)
        {
            // When the view is disabled, taps leave the bound value unchanged.
            if (this.IsEnabled is false)
                return;

            if (eventArgs is TappedEventArgs args)
            {
                // A null parameter, or text other than true or false, fails to parse and leaves
                // YesNo as it was.
                if (bool.TryParse(args.Parameter?.ToString(), out var value))
                {
                    this.YesNo = value;
                }
            }
        }
    }
}
