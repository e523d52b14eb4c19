/*
 * A Xamarin.Forms Grid that serves as one text-entry row of a form, exposing its settings as
 * bindable properties so that a page's XAML can bind tip, placeholder, content, keyboard, unit
 * text and validation state. Several of these properties reuse the BindableProperty objects of
 * InputElement instead of declaring new ones. The derived IsMustInputHitVisible flag combines
 * MustInput, Content and MustInputHint. Its change notification is raised whenever Content
 * changes, so a bound hint can appear or disappear as the user types.
 */
namespace LanvoBex.Mobile.Core.Views.Kv.AddKv {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class InputEntryItemView : global::Xamarin.Forms.Grid, IInputElement {

        public InputEntryItemView() {
            // Builds the child views declared in the paired XAML. The XamlCompilation attribute on
            // the class makes that XAML compiled at build time rather than parsed at run time.
            this.InitializeComponent();
        }

        /// <summary>
        /// Every property created in this class uses TwoWay as its default mode, so a binding that
        /// gives no mode also writes the view's value back to the bound source.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty KeyboardProperty
             = global::Xamarin.Forms.BindableProperty.Create(nameof(Keyboard), typeof(global::Xamarin.Forms.Keyboard), typeof(InputEntryItemView), default(global::Xamarin.Forms.Keyboard), defaultBindingMode: global::Xamarin.Forms.BindingMode.TwoWay);

        public static readonly global::Xamarin.Forms.BindableProperty InputReadOnlyProperty
             = global::Xamarin.Forms.BindableProperty.Create(nameof(InputReadOnly), typeof(bool), typeof(InputEntryItemView), null, defaultBindingMode: global::Xamarin.Forms.BindingMode.TwoWay);

        /// <summary>
        /// Assigning InputElement's property objects means that a binding or style targeting
        /// InputElement.TipProperty, or any of the three below, addresses the same stored value on
        /// this view.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty TipProperty = InputElement.TipProperty;

        public static readonly global::Xamarin.Forms.BindableProperty MustInputProperty = InputElement.MustInputProperty;

        public static readonly global::Xamarin.Forms.BindableProperty PlaceHolderProperty = InputElement.PlaceHolderProperty;

        public static readonly global::Xamarin.Forms.BindableProperty ContentProperty = InputElement.ContentProperty;

        /// <summary>
        /// When nothing is bound, the hint falls back to this non-empty default text, so
        /// IsMustInputHitVisible can become true without MustInputHint ever being set.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty MustInputHintProperty
             = global::Xamarin.Forms.BindableProperty.Create(nameof(MustInputHint), typeof(string), typeof(InputEntryItemView), "请输入必填信息", defaultBindingMode: global::Xamarin.Forms.BindingMode.TwoWay);

        /// <summary>
        /// Stays true until a binding or caller sets it otherwise.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty InputValidProperty
             = global::Xamarin.Forms.BindableProperty.Create(nameof(InputValid), typeof(bool), typeof(InputEntryItemView), true, defaultBindingMode: global::Xamarin.Forms.BindingMode.TwoWay);

        public static readonly global::Xamarin.Forms.BindableProperty KeyboardExtesionProperty
             = global::Xamarin.Forms.BindableProperty.Create(nameof(KeyboardExtesion), typeof(LanvoBex.Mobile.Core.Shared.KeyboardExtesion), typeof(InputEntryItemView), null, defaultBindingMode: global::Xamarin.Forms.BindingMode.TwoWay);

        public static readonly global::Xamarin.Forms.BindableProperty UnitTextProperty
             = global::Xamarin.Forms.BindableProperty.Create(nameof(UnitText), typeof(string), typeof(InputEntryItemView), default(string), defaultBindingMode: global::Xamarin.Forms.BindingMode.TwoWay);

        public string Tip {
            get {
                return ((string)(this.GetValue(InputEntryItemView.TipProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.TipProperty, value);
            }
        }

        public bool MustInput {
            get {
                return ((bool)(this.GetValue(InputEntryItemView.MustInputProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.MustInputProperty, value);
            }
        }

        public string PlaceHolder {
            get {
                return ((string)(this.GetValue(InputEntryItemView.PlaceHolderProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.PlaceHolderProperty, value);
            }
        }

        public LanvoBex.Mobile.Core.Shared.KeyboardExtesion KeyboardExtesion {
            get {
                return ((LanvoBex.Mobile.Core.Shared.KeyboardExtesion)(this.GetValue(InputEntryItemView.KeyboardExtesionProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.KeyboardExtesionProperty, value);
            }
        }

        public bool InputValid {
            get {
                return ((bool)(this.GetValue(InputEntryItemView.InputValidProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.InputValidProperty, value);
            }
        }

        public string Content {
            get {
                return ((string)(this.GetValue(InputEntryItemView.ContentProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.ContentProperty, value);
                // Raising the notification here tells bindings on IsMustInputHitVisible to re-read
                // it after code assigns Content through this setter.
                base.OnPropertyChanged(nameof(this.IsMustInputHitVisible));
            }
        }

        /// <summary>
        /// Bindings and SetValue calls update ContentProperty without passing through the Content
        /// setter, so this override is where those updates also announce IsMustInputHitVisible. A
        /// set through the setter therefore raises that notification twice, and bindings simply
        /// re-read the same value.
        /// </summary>
        protected override void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            base.OnPropertyChanged(propertyName);
            if (propertyName == InputEntryItemView.ContentProperty.PropertyName) {
                base.OnPropertyChanged(nameof(this.IsMustInputHitVisible));
            }
        }

        public global::Xamarin.Forms.Keyboard Keyboard {
            get {
                return ((global::Xamarin.Forms.Keyboard)(this.GetValue(InputEntryItemView.KeyboardProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.KeyboardProperty, value);
            }
        }

        public bool InputReadOnly {
            get {
                return ((bool)(this.GetValue(InputEntryItemView.InputReadOnlyProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.InputReadOnlyProperty, value);
            }
        }

        public string UnitText {
            get {
                return ((string)(this.GetValue(InputEntryItemView.UnitTextProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.UnitTextProperty, value);
            }
        }

        public string MustInputHint {
            get {
                return ((string)(this.GetValue(InputEntryItemView.MustInputHintProperty)));
            }
            set {
                this.SetValue(InputEntryItemView.MustInputHintProperty, value);
            }
        }

        /// <summary>
        /// Computed on each read and never stored. Example: with MustInput true, Content null or ""
        /// and the default MustInputHint, it returns true; once Content becomes "5" it returns
        /// false. With MustInput false it is always false.
        /// </summary>
        public bool IsMustInputHitVisible {
            get {
                return this.MustInput && string.IsNullOrEmpty(this.Content) && !string.IsNullOrEmpty(this.MustInputHint);
            }
        }
    }
}
