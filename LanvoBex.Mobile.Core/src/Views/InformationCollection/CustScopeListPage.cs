using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.InformationCollection;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Sfa;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.InformationCollection
{
    /// <summary>
    /// Information collection at one customer (opened from the customer's detail page): the
    /// questionnaires and, where the customer has them, the sales standards to fill in; 历史
    /// opens what was filled in before.
    /// </summary>
    public class CustScopeListPage : ToolbarPage
    {
        private readonly CustScopeListViewModel _viewmodel = new CustScopeListViewModel();

        public CustScopeListPage(InformationCollectionTransportArgs args, bool hasSaleStandard = true)
        {
            Title = "信息采集";
            BackgroundColor = Color.FromHex("#F6F6F8");
            BindingContext = _viewmodel;
            _viewmodel.HasSaleStandard = hasSaleStandard;
            _viewmodel.Argument = args;
            _viewmodel.CustomerId = args.TerminalCustomerId;
            _viewmodel.CustomerCode = args.CustomerCode;
            _viewmodel.CustomerName = args.CustomerName;

            var history = new Button { Text = "历史", BackgroundColor = Color.Transparent, FontSize = 14 };
            history.SetBinding(Button.CommandProperty, nameof(CustScopeListViewModel.GoHistoryCommand));
            ToolbarRightView = history;

            var name = new Label { FontSize = 16, FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
            name.SetBinding(Label.TextProperty, nameof(CustScopeListViewModel.CustomerName));
            var code = new Label { FontSize = 12, TextColor = Color.FromHex("#999999") };
            code.SetBinding(Label.TextProperty, nameof(CustScopeListViewModel.CustomerCode));

            var saleStandardTitle = new Label { Text = "销售标准", FontSize = 14, TextColor = Color.FromHex("#999999"), Margin = new Thickness(16, 12, 16, 0) };
            saleStandardTitle.SetBinding(IsVisibleProperty, nameof(CustScopeListViewModel.HasSaleStandard));
            var saleStandards = CreateList(nameof(CustScopeListViewModel.SaleStandardItems));
            saleStandards.SetBinding(IsVisibleProperty, nameof(CustScopeListViewModel.HasSaleStandard));

            SubContent = new ScrollView
            {
                Content = new StackLayout
                {
                    Spacing = 0,
                    Children =
                    {
                        new StackLayout { BackgroundColor = Color.White, Padding = new Thickness(16, 12), Children = { name, code } },
                        new Label { Text = "问卷调查", FontSize = 14, TextColor = Color.FromHex("#999999"), Margin = new Thickness(16, 12, 16, 0) },
                        CreateList(nameof(CustScopeListViewModel.QuestionnaireItems)),
                        saleStandardTitle,
                        saleStandards
                    }
                }
            };
        }

        /// <summary>
        /// The items (QuestionnaireItemViewModel or SaleStandardItemViewModel) as cards; a tap
        /// opens the item.
        /// </summary>
        private static StackLayout CreateList(string itemsPath)
        {
            var list = new StackLayout { Spacing = 0 };
            list.SetBinding(BindableLayout.ItemsSourceProperty, itemsPath);
            BindableLayout.SetItemTemplate(list, new DataTemplate(() =>
            {
                var itemName = new Label { FontSize = 16, TextColor = Color.FromHex("#333333") };
                itemName.SetBinding(Label.TextProperty, "Name");
                var card = new Frame { Margin = new Thickness(8, 8, 8, 0), Padding = new Thickness(12), CornerRadius = 5, HasShadow = false, BackgroundColor = Color.White, Content = itemName };
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, "TappedCommand");
                card.GestureRecognizers.Add(tap);
                return card;
            }));
            return list;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The lists load once; coming back from a filled-in form keeps them.
            if (Initialized)
            {
                return;
            }

            await _viewmodel.Initialize();
            Initialized = true;
        }
    }
}
