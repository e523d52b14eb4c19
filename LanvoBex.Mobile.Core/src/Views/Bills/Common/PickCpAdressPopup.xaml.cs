/*
 * Shows a popup that lists one customer's addresses and passes the tapped address to a callback
 * the caller supplies. The caller sets Callback after constructing the popup, and a tap or Cancel
 * closes it through the navigation helper.
 */
#region using

using LanvoBex.Mobile.Data.Models.Customer;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace LanvoBex.Mobile.Core.Views.Bills.Common;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PickCpAddressPopup : PopupPage
{
    #region Lifecycle

    public PickCpAddressPopup(CustomerCpDto customer)
    {
        InitializeComponent();

        // Assigning through the property raises change notification, so the list bound in the
        // markup shows the addresses after InitializeComponent.
        AddressList = customer.CustAddress;
    }

    #endregion

    #region Binding Properities

    /// <summary>
    /// Optional: while null, a tap only closes the popup.
    /// </summary>
    public Action<CustomerAddressDto> Callback { get; set; }

    private List<CustomerAddressDto> _addressList;
    public List<CustomerAddressDto> AddressList
    {
        get => _addressList;
        set
        {
            _addressList = value;
            OnPropertyChanged(nameof(AddressList));
        }
    }

    #endregion

    #region Events

    private void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
    {
        var item = e.Item as CustomerAddressDto;

        // A tapped item that isn't a CustomerAddressDto skips the callback, but the popup still
        // closes.
        if (item != null)
        {
            Callback?.Invoke(item);
        }

        Pop();
    }

    #endregion

    #region Privates

    private Task Pop()
    {
        return Helpers.NavigationHelper.PopPopupAsync(true);
    }

    #endregion

    #region Commands

    private void OnCancelClicked(object sender, EventArgs e)
    {
        Pop();
    }

    #endregion
}
