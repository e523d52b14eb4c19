namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// The row of the N-type terminal list (InitializeComponent in DalviTorTerminalListView.InitializeComponent.cs):
    /// the same customer row as the customer list.
    /// </summary>
    public partial class DalviTorTerminalListView
    {
        private object LoadItemTemplate() => CustomerClientView.CreateCustomerCell();
    }
}
