/*
 * Builds a customer form page in code for two kinds of customer: a photo picker, a list of fill-in
 * items, a salesman section and a commit button in the toolbar. Both constructors pass through
 * Init, which sets the view model as BindingContext and stores the customer to edit as the
 * page-create command parameter. Every binding is a property name string, so the view model must
 * expose names such as OnPageAddedCommand, CommitCommand, PhotoItems, AllFillInItems and
 * IsLoading.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;

namespace LanvoBex.Mobile.Core.Views.Kv {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddKvCustomerPage : ToolbarPage {
		AddKvCustomerPage pageRef;

		/// <summary>
		/// Form of a KA customer; updateCustomer null creates one. The customer is handed to the
		/// view model's OnPageAddedCommand when the page is added.
		/// </summary>
		public AddKvCustomerPage (AddKvCustomerViewModel viewModel, CustomerKvDto updateCustomer, Action backCallback = null) : this () {
			Init (viewModel, updateCustomer, backCallback);
		}

		/// <summary>
		/// Same flow as the other constructor, for a condiment key-account view model and its DTO.
		/// </summary>
		public AddKvCustomerPage (CreateOrUpdateKaCondimentViewModel viewModel, KaCondimentDto updateCustomer, Action backCallback = null) : this () {
			Init (viewModel, updateCustomer, backCallback);
		}

		/// <summary>
		/// The customer is kept as an object, so one Init serves both DTO types; null is stored
		/// as-is.
		/// </summary>
		void Init (ViewModelBase viewModel, object updateCustomer, Action backCallback) {
			OnPageCreateCommandParameter = updateCustomer;
			BindingContext = viewModel;
			if (backCallback != null) {
				// The lambda runs the callback each time the view model raises DetailPagePoped,
				// not just the first time.
				viewModel.DetailPagePoped += (sender, arg) => backCallback.Invoke ();
			}
		}

		void InitializeComponent () {
			pageRef = this;
			Shell.SetTabBarIsVisible (this, false);
			// Ties the page's create and destroy lifecycle commands to the view model by name, so
			// they resolve once BindingContext is set.
			this.SetBinding (BasePage.OnPageCreateCommandProperty, new Binding ("OnPageAddedCommand"));
			this.SetBinding (BasePage.OnPageDestroyCommandProperty, new Binding ("OnPageRemovedCommand"));

			var commitButton = new CommitButton {
				Text = Localize ("Text_Commit"),
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			commitButton.SetBinding (Button.CommandProperty, new Binding ("CommitCommand"));
			// The commit button goes in the toolbar's right slot rather than in the scrolling
			// content, so it stays visible.
			SetValue (ToolbarPage.ToolbarRightViewProperty, commitButton);

			// The scroll view and the spinner share the grid's single cell, so the spinner is
			// centred over the form.
			var grid = new Grid {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var scrollView = new ScrollView {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var contentLayout = new StackLayout {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Vertical,
				Spacing = 0
			};

			var photoLayout = new AddPhotoLayout {
				Padding = new Thickness (16, 0)
			};
			photoLayout.SetBinding (AddPhotoLayout.ShowPhotoItemsProperty, new Binding ("PhotoItems"));
			// MaxSelectPhoto sets how many photos the layout allows.
			photoLayout.SetBinding (AddPhotoLayout.AllowPhotoAmountProperty, new Binding ("MaxSelectPhoto"));
			photoLayout.SetBinding (AddPhotoLayout.AddPhotoButtonCommandProperty, new Binding ("AddPhotoCommand"));
			photoLayout.SetBinding (AddPhotoLayout.DeletePhotoCommandProperty, new Binding ("DeletePhotoCommand"));
			contentLayout.Children.Add (photoLayout);

			var photoHint = new Label {
				Text = Localize ("Add_Photo_Four_NoForce"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				FontSize = 12,
				TextColor = new Color (0.6, 0.6, 0.6, 1),
				Margin = new Thickness (16, 16)
			};
			contentLayout.Children.Add (photoHint);

			var itemsLayout = new StackLayout {
				Orientation = StackOrientation.Vertical,
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness (16, 0)
			};
			// Each element of AllFillInItems becomes one child view, chosen by the template
			// selector below.
			itemsLayout.SetBinding (BindableLayout.ItemsSourceProperty, new Binding ("AllFillInItems"));

			// Option, flow and contact templates are built by factory methods each time an item
			// needs one; the divider looks up StyleDivider in the application resources each time
			// one is created.
			var templateSelector = new AddKvCustomerTemplate {
				TitleTemplate = TitleTemplate,
				InputEntryTemplate = InputEntryTemplate,
				InputEditorTemplate = InputEditorTemplate,
				VerticalEditorTemplate = InputEditorVerticalTemplate,
				SelectItemTemplate = SelectItemTemplate,
				DoubleOptionsTemplate = new DataTemplate (CreateDoubleOptionItemView),
				TribleOptionsTemplate = new DataTemplate (CreateTribleOptionsItemView),
				FlowSelectionTemplate = new DataTemplate (CreateFlowItemView),
				AddPrimaryContactorTemplate = new DataTemplate (LoadContactorsView),
				DividerTemplate = new DataTemplate (() => new BoxView { Style = (Style) Application.Current.Resources ["StyleDivider"] })
			};
			BindableLayout.SetItemTemplateSelector (itemsLayout, templateSelector);
			contentLayout.Children.Add (itemsLayout);

			// No bindings are set here, so it uses the page's BindingContext.
			var salesmanLayout = new SalesmanLayout {
				Padding = new Thickness (16, 0)
			};
			contentLayout.Children.Add (salesmanLayout);

			scrollView.Content = contentLayout;
			grid.Children.Add (scrollView);

			var loadingIndicator = new ActivityIndicator {
				WidthRequest = 30,
				HeightRequest = 30,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			// The spinner runs while the view model's IsLoading is true.
			loadingIndicator.SetBinding (ActivityIndicator.IsRunningProperty, new Binding ("IsLoading"));
			grid.Children.Add (loadingIndicator);

			// The grid becomes the page content under the toolbar.
			SetValue (ToolbarPage.SubContentProperty, grid);
		}

		static string Localize (string key) {
			// Runs the XAML localization markup extension from code, passing a null service
			// provider, and casts its result to string.
			return (string) ((IMarkupExtension) new LocalizationExtension { Text = key }).ProvideValue (null);
		}
	}
}
