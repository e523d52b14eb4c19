/*
 * Customer edit view model that adds nothing to its base: CanSave is never assigned, so it stays
 * false, and Initialize does nothing.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Fb
{
    public class EditViewModel : EditBaseViewModel
    {
        public EditViewModel()
        {
        }

        public override bool CanSave { get; }

        public override void Initialize()
        {
        }
    }
}
