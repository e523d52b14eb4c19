/*
 * Backs a popup that filters potential customers by customer type. CustomerTypes holds six
 * options, and AlreadySelect re-marks those that match an earlier result. The click command
 * toggles one option and lets the others react. Submit hands the selected options to
 * SubmitFilterCallback and then closes the popup. Cancel only calls CancelCallback and leaves
 * closing the popup to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Potential;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class PotentialCustomerFilterViewModel : ViewModelBase
    {
        public List<BaseCustomerTypeItem> CustomerTypes { get; set; } = new List<BaseCustomerTypeItem>()
        {
            new CustomerTypeAll(),
            new CustomerDinner(),
            new CustomerGroupMeal(),
            new CustomerFastMeal(),
            new CustomerSpecialMeal(),
            new CustomerSupplyChain()
        };

        /// <summary>
        /// Write-only. It marks options selected when their Value matches, but never clears options
        /// that are already selected. A null result, or one with a null CustomerTypes list, changes
        /// nothing.
        /// </summary>
        public PotentialCustomerFilterResult AlreadySelect
        {
            set
            {
                if (value != null && value.CustomerTypes != null)
                {
                    CustomerTypes.ForEach(customerType =>
                    {
                        value.CustomerTypes.ForEach(selected =>
                        {
                            if (customerType.Value == selected.Value)
                            {
                                customerType.IsSelect = true;
                            }
                        });
                    });
                }
            }
        }

        public ICommand FilterButtonClickCommand
        {
            get
            {
                // Toggles the tapped option. Only when it turns on are the other options told its
                // Value, so they can deselect themselves by the rule in BaseCustomerTypeItem.
                // Turning an option off notifies no one.
                return new Command(item =>
                {
                    if (item is BaseCustomerTypeItem selectItem)
                    {
                        selectItem.IsSelect = !selectItem.IsSelect;
                        if (selectItem.IsSelect)
                        {
                            foreach (var otherItem in CustomerTypes)
                            {
                                if (otherItem != selectItem)
                                {
                                    otherItem.OtherItemClick(selectItem.Value);
                                }
                            }
                        }
                    }
                });
            }
        }

        public ICommand SubmitFilterCommand
        {
            get
            {
                // The result holds the selected option objects themselves, in list order, and the
                // callback runs before the popup is popped.
                return new Command(async () =>
                {
                    var selectItems = CustomerTypes.Where(item => item.IsSelect).ToList();
                    SubmitFilterCallback?.Invoke(new PotentialCustomerFilterResult()
                        {CustomerTypes = selectItems});
                    await NavigationHelper.PopPopupAsync(true);
                });
            }
        }

        public ICommand RestCommand
        {
            get
            {
                // Clears every option's selection without submitting, and the popup stays open.
                return new Command(() =>
                {
                    foreach (var item in CustomerTypes)
                    {
                        item.Rest();
                    }
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(() => { CancelCallback?.Invoke(); });
            }
        }

        public Action<PotentialCustomerFilterResult> SubmitFilterCallback { get; set; }

        public Action CancelCallback { get; set; }
    }

    /// <summary>
    /// The selected option objects, which can be passed back through AlreadySelect to restore a
    /// selection.
    /// </summary>
    public class PotentialCustomerFilterResult
    {
        public List<BaseCustomerTypeItem> CustomerTypes { get; set; }
    }
}
