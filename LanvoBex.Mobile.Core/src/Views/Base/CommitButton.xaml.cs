/*
 * Button subclass whose settings come from its compiled XAML at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommitButton : Button
    {
        public CommitButton()
        {
            // Applies the XAML-declared properties; without it this is a plain Button.
            InitializeComponent();
        }
    }
}
