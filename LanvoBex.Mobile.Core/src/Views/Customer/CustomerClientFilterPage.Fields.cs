using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// The item templates InitializeComponent (CustomerClientFilterPage.InitializeComponent.cs) gives its lists: the
    /// channel and type rows of CustomerClientFilterPage.ItemTemplates.cs and the filter buttons of
    /// CustomerClientFilterPage.TagButtonTemplate.cs, each button sending its item to the view model's command for
    /// its list.
    /// </summary>
    public partial class CustomerClientFilterPage
    {
        private object LoadChannelItemTemplate() => CreateItemTemplate().CreateContent();

        private object LoadTypeItemTemplate() => CreateCheckedItemTemplate().CreateContent();

        private object LoadTagItemTemplate() => CreateTagButtonTemplate().CreateContent();

        private object LoadCustomerStatusItemTemplate() => WithCommand(LoadTagItemTemplate(), nameof(viewModel.SelectStatusCommand));

        private object LoadNextVisitItemTemplate() => WithCommand(LoadTagItemTemplate(), nameof(viewModel.SelectNextVisitCommand));

        private object WithCommand(object button, string command)
        {
            ((Button)button).SetBinding(Button.CommandProperty, new Binding(command, source: viewModel));
            return button;
        }
    }
}
