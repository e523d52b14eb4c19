/*
 * Builds, in code, a view of a customer's finance figures: five read-only label-and-value rows, a
 * tappable sales-way row and a remark editor with a two-way binding, separated by dividers. The
 * root layout takes FinanceInfo as its binding context, so the value paths resolve against that
 * object. Helper methods build the rows with shared proportional bounds, and they fetch styles and
 * colours through LookupResource. Titles come from Localize.
 */
#pragma warning disable 1591

namespace LanvoBex.Mobile.Core.Views.AddCustomer {
	using System.Collections.Generic;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views/AddCustomer/FinanceLayout.xaml")]
	[global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class FinanceLayout : global::Xamarin.Forms.ContentView {

		private FinanceLayout viewRef;

		private global::LanvoBex.Mobile.Core.Controls.BorderlessEditor Editor;
		
		/// <summary>
		/// Builds the view in code; viewRef and Editor are assigned only at the end, after the
		/// whole tree exists. StyleInfoLayout goes into the local Resources before any row is
		/// built, since LookupResource checks local resources first.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent() {
			var infoLayoutStyle = new Style(typeof(AbsoluteLayout));
			infoLayoutStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 10, 0, 10) });
			Resources = new ResourceDictionary();
			Resources.Add("StyleInfoLayout", infoLayoutStyle);

			// 完善资料
			var rootLayout = new StackLayout { Orientation = StackOrientation.Vertical };
			rootLayout.SetBinding(BindableObject.BindingContextProperty, new Binding("FinanceInfo"));

			// 信用额度
			rootLayout.Children.Add(CreateInfoRow("Customer_Credit_Quota", "CreditQuota"));

			// 已经使用的额度
			rootLayout.Children.Add(CreateInfoRow("Customer_AlreadyUse_Quota", "AlreadyUseQuota"));

			// 將要使用的额度
			rootLayout.Children.Add(CreateInfoRow("Customer_AllowUse_Qutota", "AllowUseQuota"));

			// 应收款
			rootLayout.Children.Add(CreateInfoRow("Cutomer_Receiveable", "MustReceiveable"));

			// 將要配送的额度
			rootLayout.Children.Add(CreateInfoRow("Customer_AllowDelivery_Quota", "AllowDeliveryBanlance"));

			// 分割线
			rootLayout.Children.Add(CreateDivider());

			// 销售方式
			var salesWayLayout = new AbsoluteLayout { Padding = new Thickness(0, 10) };
			var salesWayTap = new TapGestureRecognizer();
			salesWayTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SalesWayCommand", source: this));
			salesWayTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
			salesWayLayout.GestureRecognizers.Add(salesWayTap);

			// 标题
			var salesWayTitle = new Label {
				FontSize = 16,
				TextColor = (Color)LookupResource("TextColor666Gray"),
				VerticalOptions = LayoutOptions.Center
			};
			var salesWayTitleText = new FormattedString();
			salesWayTitleText.Spans.Add(new Span {
				FontSize = 16,
				TextColor = (Color)LookupResource("TextColor666Gray"),
				Text = Localize("Customer_Sales_Way")
			});
			salesWayTitle.FormattedText = salesWayTitleText;
			SetRowBounds(salesWayTitle, new Rectangle(0, 0, 0.3, 1));
			salesWayLayout.Children.Add(salesWayTitle);

			// 内容
			var salesWayContent = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			SetRowBounds(salesWayContent, new Rectangle(1, 0, 0.7, 1));

			// 名称
			var salesWayLabel = new Label {
				TextColor = (Color)LookupResource("TextColorDrak"),
				FontSize = 16,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			salesWayLabel.SetBinding(Label.TextProperty, new Binding("SalesWay", BindingMode.TwoWay));
			salesWayContent.Children.Add(salesWayLabel);

			// 箭头
			var nextIcon = new Image {
				Source = "ICON_NEXT",
				WidthRequest = 16,
				Margin = new Thickness(5, 0, 0, 0)
			};
			nextIcon.SetValue(global::LanvoBex.Mobile.Forms.PlatformConfiguration.Android.ImageSpecific.AdjustBoundProperty, true);
			salesWayContent.Children.Add(nextIcon);

			salesWayLayout.Children.Add(salesWayContent);
			rootLayout.Children.Add(salesWayLayout);

			// 分割线
			rootLayout.Children.Add(CreateDivider());

			// 備注
			var remarkLayout = new AbsoluteLayout { Style = (Style)LookupResource("StyleInfoLayout") };

			// 标题
			var remarkTitle = CreateTitleLabel("Customer_Remarks");
			remarkTitle.VerticalTextAlignment = TextAlignment.Center;
			remarkLayout.Children.Add(remarkTitle);

			// 内容
			var remarkEditor = new global::LanvoBex.Mobile.Core.Controls.BorderlessEditor {
				TextColor = (Color)LookupResource("TextColorDrak"),
				FontSize = 14,
				HeightRequest = 50,
				VerticalOptions = LayoutOptions.Start
			};
			remarkEditor.SetBinding(global::Xamarin.Forms.Editor.TextProperty, new Binding("Remark", BindingMode.TwoWay));
			SetRowBounds(remarkEditor, new Rectangle(1, 0, 0.7, 1));
			remarkLayout.Children.Add(remarkEditor);

			rootLayout.Children.Add(remarkLayout);

			rootLayout.Children.Add(CreateDivider());

			viewRef = this;
			Editor = remarkEditor;
			Content = rootLayout;
		}

		/// <summary>
		/// Produces a row with the localized title in the left 30% and a label in the right 70%,
		/// bound to valuePath. The StyleInfoLayout style gives the row 10 units of margin above and
		/// below.
		/// </summary>
		private AbsoluteLayout CreateInfoRow(string titleKey, string valuePath) {
			var row = new AbsoluteLayout { Style = (Style)LookupResource("StyleInfoLayout") };

			// 标题
			row.Children.Add(CreateTitleLabel(titleKey));

			// 内容
			var value = new Label {
				TextColor = (Color)LookupResource("TextColorDrak"),
				FontSize = 14
			};
			// The path resolves against FinanceInfo, which the root layout sets as BindingContext.
			value.SetBinding(Label.TextProperty, new Binding(valuePath));
			SetRowBounds(value, new Rectangle(1, 0, 0.7, 1));
			row.Children.Add(value);

			return row;
		}

		private Label CreateTitleLabel(string titleKey) {
			var title = new Label {
				TextColor = (Color)LookupResource("TextColorGray"),
				FontSize = 16,
				Text = Localize(titleKey)
			};
			// The bounds are set here, so callers only add the label. The remark row also changes
			// its text alignment afterwards.
			SetRowBounds(title, new Rectangle(0, 0, 0.3, 1));
			return title;
		}

		private BoxView CreateDivider() {
			// StyleDivider is never added to the local Resources, so it must exist in the
			// application resources or LookupResource throws.
			return new BoxView { Style = (Style)LookupResource("StyleDivider") };
		}

		/// <summary>
		/// AbsoluteLayoutFlags.All makes every bound proportional: (0,0,0.3,1) puts the title in
		/// the left 30% and (1,0,0.7,1) right-aligns the value in the remaining 70%.
		/// </summary>
		private static void SetRowBounds(BindableObject view, Rectangle bounds) {
			AbsoluteLayout.SetLayoutBounds(view, bounds);
			// Without the All flag, values such as 0.3 and 0.7 would be read as absolute sizes
			// instead of fractions of the row.
			AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
		}

		/// <summary>
		/// Local resources win over application resources; a key found in neither throws
		/// KeyNotFoundException.
		/// </summary>
		private object LookupResource(string key) {
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}

		private static string Localize(string key) {
			var extension = new global::LanvoBex.Mobile.Core.Localizations.LocalizationExtension { Text = key };
			// No service provider is passed, and the result is cast to string.
			return (string)((IMarkupExtension)extension).ProvideValue(null);
		}
	}
}
