/*
 * Parameterless constructor for the bank page; it only calls InitializeComponent.
 */
namespace LanvoBex.Mobile.Core.Views.EmployeesIncentiveActives
{
    public partial class AddOrEditBankPage : Base.BasePage
    {
        public AddOrEditBankPage()
        {
            InitializeComponent();
        }
    }
}
