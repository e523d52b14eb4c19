/*
 * Exposes a command and a command parameter as bindable properties and copies each new value to
 * both image buttons declared in the XAML, so either button fires the same command with the same
 * parameter. The copying happens in the property-changed callbacks. Those callbacks depend on the
 * buttons that InitializeComponent creates.
 */
namespace LanvoBex.Mobile.Core.Views.AddCustomer {
    using System.IO;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AddCustomerCheckboxLayout : global::Xamarin.Forms.ContentView {
        
        public global::System.Windows.Input.ICommand CheckClickCommand {
            get {
                return ((global::System.Windows.Input.ICommand)(this.GetValue(AddCustomerCheckboxLayout.CheckClickCommandProperty)));
            }
            set {
                this.SetValue(AddCustomerCheckboxLayout.CheckClickCommandProperty, value);
            }
        }
        
        public object CheckClickCommandParamer {
            get {
                return this.GetValue(AddCustomerCheckboxLayout.CheckClickCommandParamerProperty);
            }
            set {
                this.SetValue(AddCustomerCheckboxLayout.CheckClickCommandParamerProperty, value);
            }
        }
        
        public AddCustomerCheckboxLayout() {
            // This must run before any value is set, because the change callbacks below use the
            // buttons created here.
            this.InitializeComponent();
        }
        
        /// <summary>
        /// The default is null, so no callback fires until a value is actually assigned.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty CheckClickCommandProperty = global::Xamarin.Forms.BindableProperty.Create("CheckClickCommand", typeof(global::System.Windows.Input.ICommand), typeof(AddCustomerCheckboxLayout), default(global::System.Windows.Input.ICommand), BindingMode.TwoWay, propertyChanged: (bindable, old, neo) => {
                var self = (AddCustomerCheckboxLayout) bindable;                
                // Only a non-null command is copied, so setting null leaves both buttons with
                // their previous command.
                if (neo is System.Windows.Input.ICommand command)
                {
                    self.ImageButton_Checked.Command = command;
                    self.ImageButton_UnCheck.Command = command;
                }
            });
        
        public static readonly global::Xamarin.Forms.BindableProperty CheckClickCommandParamerProperty = global::Xamarin.Forms.BindableProperty.Create("CheckClickCommandParamer", typeof(object), typeof(AddCustomerCheckboxLayout), default(object), BindingMode.TwoWay, propertyChanged: (bindable, old, neo) => {
                var self = (AddCustomerCheckboxLayout) bindable;                
                // Unlike the command, any value, null included, is copied to both buttons.
                self.ImageButton_Checked.CommandParameter = neo;
                self.ImageButton_UnCheck.CommandParameter = neo;
            });
    }
}
