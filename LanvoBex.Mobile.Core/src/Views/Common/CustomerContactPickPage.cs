using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// Pick popup of a customer's contacts (address, name, phone).
    /// </summary>
    public class CustomerContactPickPage : BasePopupPage
    {
        private readonly CustomerContactPickViewModel _viewModel = new CustomerContactPickViewModel();

        /// <summary>Id, address, name and phone number of the contact picked.</summary>
        public event Action<long, string, string, string> CustomerContactSelected;

        public CustomerContactPickPage(List<Custcontact> contacts)
        {
            Title = "选择收货信息";
            BindingContext = _viewModel;
            Content = PickListLayout.Create(Title, nameof(CustomerContactPickViewModel.Items), nameof(CustomerContactItemViewModel.Address),
                nameof(CustomerContactItemViewModel.Name), _viewModel.SelectCommand, _viewModel.CloseCommand);
            _viewModel.SelectAction = (id, address, name, phone) => CustomerContactSelected?.Invoke(id, address, name, phone);
            _viewModel.Load(contacts);
        }
    }
}
