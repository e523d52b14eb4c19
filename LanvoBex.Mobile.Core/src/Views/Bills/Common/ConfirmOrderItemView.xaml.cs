/*
 * Displays one order line for confirmation. Each bindable property's change callback pushes the
 * new value straight into a named child control, so the labels and image follow whatever the
 * parent binds. Text values are copied as they are, and the amount is formatted through
 * ControlCurrencyConverter with the current culture. The photo path is resolved through
 * ImageHelper or replaced by a fallback resource name. The two command properties have no
 * callback: the click handlers read them at click time and run them with a null parameter.
 */
using FFImageLoading.Cache;
using LanvoBex.Mobile.Core.Converter;
using LanvoBex.Mobile.Core.Helpers;
using System;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfirmOrderItemView : ContentView
	{
		/// <summary>
		/// Change callbacks run only when a value is set, so they write into child controls that
		/// the constructor has already built.
		/// </summary>
		public static readonly BindableProperty ProductNameProperty = BindableProperty.Create(
			nameof(ProductName),
			typeof(string),
			typeof(ConfirmOrderItemView),
			propertyChanged: HandleProductNameChanged);

		public static readonly BindableProperty ProductCodeProperty = BindableProperty.Create(
			nameof(ProductCode),
			typeof(string),
			typeof(ConfirmOrderItemView),
			propertyChanged: HandleProductCodeChanged);

		public static readonly BindableProperty ProductPhotoPathProperty = BindableProperty.Create(
			nameof(ProductPhotoPath),
			typeof(string),
			typeof(ConfirmOrderItemView),
			propertyChanged: HandleProductPhotoPathChanged);

		public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
			nameof(Description),
			typeof(string),
			typeof(ConfirmOrderItemView),
			propertyChanged: HandleDescriptionChanged);

		/// <summary>
		/// The default is 0. Xamarin.Forms raises the change callback only when the value actually
		/// changes, so binding an amount of 0 leaves LabelTotalAmount showing whatever text the
		/// XAML gave it.
		/// </summary>
		public static readonly BindableProperty TotalAmountProperty = BindableProperty.Create(
			nameof(TotalAmount),
			typeof(decimal),
			typeof(ConfirmOrderItemView),
			propertyChanged: HandleTotalAmountChanged);

		/// <summary>
		/// This has a null default and no change callback. The value is read only when a click
		/// handler runs, so replacing the command later takes effect on the next click.
		/// </summary>
		public static readonly BindableProperty ModifyCommandProperty = BindableProperty.Create(
			nameof(ModifyCommand),
			typeof(Command),
			typeof(ConfirmOrderItemView),
			default(Command));

		public static readonly BindableProperty DeleteCommandProperty = BindableProperty.Create(
			nameof(DeleteCommand),
			typeof(Command),
			typeof(ConfirmOrderItemView),
			default(Command));


		public ConfirmOrderItemView()
		{
			// Creates the named labels and the image that every change callback writes into.
			InitializeComponent();
		}

		/// <summary>
		/// The setter goes through SetValue, so the registered change callback updates the matching
		/// label.
		/// </summary>
		public string ProductName
		{
			get => (string)GetValue(ProductNameProperty);
			set => SetValue(ProductNameProperty, value);
		}

		public string ProductCode
		{
			get => (string)GetValue(ProductCodeProperty);
			set => SetValue(ProductCodeProperty, value);
		}

		public string ProductPhotoPath
		{
			get => (string)GetValue(ProductPhotoPathProperty);
			set => SetValue(ProductPhotoPathProperty, value);
		}

		public string Description
		{
			get => (string)GetValue(DescriptionProperty);
			set => SetValue(DescriptionProperty, value);
		}

		/// <summary>
		/// Setting this triggers HandleTotalAmountChanged, which formats with
		/// CultureInfo.CurrentCulture, so the shown text depends on the culture at the moment of
		/// the change.
		/// </summary>
		public decimal TotalAmount
		{
			get => (decimal)GetValue(TotalAmountProperty);
			set => SetValue(TotalAmountProperty, value);
		}

		public Command ModifyCommand
		{
			get => (Command)GetValue(ModifyCommandProperty);
			set => SetValue(ModifyCommandProperty, value);
		}

		public Command DeleteCommand
		{
			get => (Command)GetValue(DeleteCommandProperty);
			set => SetValue(DeleteCommandProperty, value);
		}

		/// <summary>
		/// Handles the product name changed.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		private static void HandleProductNameChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as ConfirmOrderItemView).LabelProductName.Text = newValue as string;
		}

		/// <summary>
		/// Handles the product code changed.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		private static void HandleProductCodeChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as ConfirmOrderItemView).LabelProductCode.Text = newValue as string;
		}

		/// <summary>
		/// Handles the product photo path changed.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		private static void HandleProductPhotoPathChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as ConfirmOrderItemView).ImageProductPhoto.Source = ConvertProductPhotoPath(newValue, "IMAGE_PLACEHOLDER");
		}

		/// <summary>
		/// Handles the description changed.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		private static void HandleDescriptionChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as ConfirmOrderItemView).LabelDescription.Text = newValue as string;
		}

		/// <summary>
		/// Handles the total amount changed.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		private static void HandleTotalAmountChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as ConfirmOrderItemView).LabelTotalAmount.Text = new ControlCurrencyConverter().Convert(
				newValue, typeof(decimal), null, System.Globalization.CultureInfo.CurrentCulture).ToString();
		}

		/// <summary>
		/// Converts product photo path.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="parameter"></param>
		/// <returns></returns>
		private static string ConvertProductPhotoPath(object value, object parameter)
		{
			// A value that is not a string becomes null here rather than throwing.
			var path = value as string;
			// For a null path the null-conditional gives null, and null > 0 is false, so both null
			// and "" fall through. A whitespace-only path such as "  " has Length 2 and is still
			// sent to GetRemotePath.
			if (path?.Length > 0)
			{
				return ImageHelper.GetRemotePath(path);
			}

			// The fallback comes from the caller. HandleProductPhotoPathChanged passes the literal
			// "IMAGE_PLACEHOLDER", so for that caller this branch returns that literal.
			var resourcePath = parameter as string;
			if (!string.IsNullOrWhiteSpace(resourcePath))
			{
				return resourcePath;
			}

			// Reached only when the caller's fallback is null, empty or whitespace. It returns the
			// same literal that the photo handler passes.
			return "IMAGE_PLACEHOLDER";
		}

		private void HandleRemoveButtonClicked(object sender, System.EventArgs e)
		{
			// With no bound DeleteCommand the click does nothing. The command always receives
			// null, so any item identity has to come from how the command itself was built.
			DeleteCommand?.Execute(null);
		}

		private void HandleModifyButtonClicked(object sender, System.EventArgs e)
		{
			// Follows the same pattern as the remove handler: a null ModifyCommand is skipped, and
			// otherwise Execute is called directly with a null argument.
			ModifyCommand?.Execute(null);
		}
	}
}
