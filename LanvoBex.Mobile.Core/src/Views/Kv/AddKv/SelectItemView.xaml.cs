/*
 * A selectable row built on a Grid that exposes bindable properties for its icon, its two commands
 * and its input state, with its child elements built by InitializeComponent. Tip, MustInput and
 * Content reuse the BindableProperty objects from InputElement, so both types share those property
 * keys. IsMustInputHitVisible is computed rather than stored, and a change notice for it is raised
 * whenever Content changes so that bound views can show or hide the required-field hint.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectItemView : Grid, IInputElement
	{
		/// <summary>
		/// The default is a string that becomes an ImageSource through its implicit string
		/// conversion.
		/// </summary>
		public static readonly BindableProperty NextIconProperty = BindableProperty.Create(
		   nameof(NextIcon),
		   typeof(ImageSource),
		   typeof(SelectItemView),
		   (ImageSource)"ICON_NEXT",
		   BindingMode.OneWay,
		   null,
		   null,
		   null,
		   null,
		   null);
		public static readonly BindableProperty SelectCommandProperty = BindableProperty.Create(
			nameof(SelectCommand),
			typeof(ICommand),
			typeof(SelectItemView),
			null,
			BindingMode.OneWay,
			null,
			null,
			null,
			null,
			null);
		public static readonly BindableProperty NextIconCommandProperty = BindableProperty.Create(
		nameof(NextIconCommand),
		typeof(ICommand),
		typeof(SelectItemView),
		null,
		BindingMode.OneWay,
		null,
		null,
		null,
		null,
		null);

		public SelectItemView()
		{
			// Builds the child elements declared for this partial class.
			InitializeComponent();
		}

		#region IInputElement Members
		/// <summary>
		/// Reusing InputElement's property objects instead of creating new ones means both types
		/// share one key and one default for each of these properties.
		/// </summary>
		public static readonly BindableProperty TipProperty = InputElement.TipProperty;
		public static readonly BindableProperty MustInputProperty = InputElement.MustInputProperty;
		public static readonly BindableProperty PlaceHolderProperty = BindableProperty.Create(
			nameof(PlaceHolder),
			typeof(String),
			typeof(IInputElement),
			Localizations.Resource.PlaceHolder_Please_Select,
			BindingMode.OneWay,
			null,
			null,
			null,
			null,
			null);
		public static readonly BindableProperty ContentProperty = InputElement.ContentProperty;
		public static readonly BindableProperty MustInputHintProperty = BindableProperty.Create(
			nameof(MustInputHint),
			typeof(String),
			typeof(SelectItemView),
			Localizations.Resource.PlaceHolder_Please_Select,
			BindingMode.OneWay,
			null,
			null,
			null,
			null,
			null);
		/// <summary>
		/// Defaults to true, so input stays read-only unless a caller sets it to false.
		/// </summary>
		public static readonly BindableProperty InputReadOnlyProperty = BindableProperty.Create(
			   nameof(InputReadOnly),
			   typeof(bool),
			   typeof(SelectItemView),
			   true,
			   BindingMode.OneWay,
			   null,
			   null,
			   null,
			   null,
			   null);

		public string Tip
		{
			get { return (string)GetValue(TipProperty); }
			set { SetValue(TipProperty, value); }
		}
		public bool MustInput
		{
			get { return (bool)GetValue(MustInputProperty); }
			set { SetValue(MustInputProperty, value); }
		}
		public string PlaceHolder
		{
			get { return (string)GetValue(PlaceHolderProperty); }
			set { SetValue(PlaceHolderProperty, value); }
		}
		public string Content
		{
			get { return (string)GetValue(ContentProperty); }
			set
			{
				SetValue(ContentProperty, value);
				// Raises the notice after the value is stored, so the hint state is read against
				// the new Content.
				OnPropertyChanged(nameof(IsMustInputHitVisible));
			}
		}
		/// <summary>
		/// Bindings set Content through SetValue and bypass the setter, so this override also
		/// raises the notice for the derived flag when the Content key changes.
		/// </summary>
		protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == ContentProperty.PropertyName)
				base.OnPropertyChanged(nameof(IsMustInputHitVisible));
		}
		public ImageSource NextIcon
		{
			get { return (ImageSource)GetValue(NextIconProperty); }
			set { SetValue(NextIconProperty, value); }
		}

		public ICommand SelectCommand
		{
			get { return (ICommand)GetValue(SelectCommandProperty); }
			set { SetValue(SelectCommandProperty, value); }
		}
		public ICommand NextIconCommand
		{
			get { return (ICommand)GetValue(NextIconCommandProperty); }
			set { SetValue(NextIconCommandProperty, value); }
		}

		public string MustInputHint
		{
			get { return (string)GetValue(MustInputHintProperty); }
			set { SetValue(MustInputHintProperty, value); }
		}
		/// <summary>
		/// For example, with MustInput true, Content empty and MustInputHint at its default, this
		/// is true; any non-empty Content makes it false.
		/// </summary>
		public bool IsMustInputHitVisible => MustInput
			&& string.IsNullOrEmpty(Content)
			&& !string.IsNullOrEmpty(MustInputHint);
		public bool InputReadOnly
		{
			get { return (bool)GetValue(InputReadOnlyProperty); }
			set { SetValue(InputReadOnlyProperty, value); }
		}
		#endregion
	}
}
