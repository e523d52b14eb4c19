/*
 * Loads one customer's employees and contact entries from ICustomerService into bindable
 * collections, and exposes a command that dials a phone number. Init must be called first: it
 * stores the id that both queries read, then starts both queries without awaiting them. Each
 * collection is therefore filled whenever its own request finishes, in either order. Employees are
 * split into default ones and the rest. If the contact query returns nothing, the contacts fall
 * back to the contact stored on the customer record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Common;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class CustomerEmployeeListViewModel : ViewModelBase
    {
        public CustomerEmployeeListViewModel()
        {
            // The service is resolved once at construction, and every query below uses it.
            _customerService = this.GetService<ICustomerService>();
        }
        

        #region 公有属性/字段
        /// <summary>
        /// Holds employees flagged IsDefault; NormalEmployeeCollection receives the remaining,
        /// de-duplicated employees.
        /// </summary>
        public ObservableRangeCollection<EmployeeDto> DefaultEmployeeCollection { get; } = new ObservableRangeCollection<EmployeeDto>();
        public ObservableRangeCollection<EmployeeDto> NormalEmployeeCollection { get; } = new ObservableRangeCollection<EmployeeDto>();
        public ObservableRangeCollection<CustomerContactDto> AddressCollection { get; } = new ObservableRangeCollection<CustomerContactDto>();
        #endregion

        #region 私有属性/字段
        private ICustomerService _customerService;
        private long CustomerId { get; set; }
        #endregion

        /// <summary>
        /// Init returns before any data arrives, and the two queries may complete in either order.
        /// </summary>
        public void Init(long customerId)
        {
            this.CustomerId = customerId;
            QueryEmployeesAsync();
            QueryContactorsAsync();
        }

        private async Task QueryEmployeesAsync()
        {
            var (responsibleList,invisibleList) = await _customerService.QueryEmployeesByCustomerIdAsync(CustomerId, RequestCancellationTokenSource.Token)
                .ContinueWith(task =>
                {
                    // Sorting default employees first matters because Distinct keeps the first
                    // item per Id under the Compare comparer. An employee listed both ways
                    // therefore stays as the default copy: [A, A(default), B] becomes [A(default),
                    // B].
                    var employeeList = task.Result?.OrderByDescending(e => e.IsDefault ? 1 : 0).Distinct(new Compare<EmployeeDto>((l, r) => l.Id == r.Id)).ToList();
                    var employees = employeeList?.Where(r => r.IsDefault).ToList();
                    // Except removes the default employees, leaving the non-default ones. This
                    // list is null only when the service returned null.
                    var invisibleList = employees == null ?  null : employeeList?.Except(employees).ToList();
                    return (employees,invisibleList);
                }, RequestCancellationTokenSource.Token, TaskContinuationOptions.AttachedToParent, TaskScheduler.Default).IgnoreExceptionAsync();

            // A null result leaves the current collection untouched, whereas an empty list clears
            // it.
            if (responsibleList != null)
            {
                DefaultEmployeeCollection.Clear();
                DefaultEmployeeCollection.AddRange(responsibleList);
            }
            
            if (invisibleList != null)
            {
                NormalEmployeeCollection.Clear();
                NormalEmployeeCollection.AddRange(invisibleList);
            }
        }


        private async Task QueryContactorsAsync()
        {
            var list = await _customerService.QueryCustomerContactorAddressAsync(CustomerId, RequestCancellationTokenSource.Token).ContinueWith(task =>
            {
                var result = task.Result;
                return result == null ? null : result.Select(r => new CustomerContactDto { Contactor = r.Contactor, Telephone = r.Telephone, Remark = r.Remark, CustId = r.CustId, Id = r.Id }).ToList();
            });
            // Only a non-empty contact list replaces AddressCollection. A null or empty result
            // falls through to the customer lookup below.
            if (list != null && list.Any())
            {
                AddressCollection.Clear();
                AddressCollection.AddRange(list);
            }
            else
            {
                // In the fallback, the customer is fetched by id and its own Contactor and
                // TelePhone become a single entry, with no Id, CustId or Remark set.
                var result = await _customerService.QueryCustomersByIdAsync(new List<long> { CustomerId }, RequestCancellationTokenSource.Token).IgnoreExceptionAsync();
                if (result != null)
                {
                    var customerList = result.CustomerList;
                    // If no customer comes back, AddressCollection keeps whatever it held before.
                    if (customerList != null && customerList.Count > 0)
                    {
                        var customers = customerList[0];
                        AddressCollection.Clear();
                        AddressCollection.Add(new CustomerContactDto { Contactor = customers.Contactor, Telephone = customers.TelePhone });
                    }
                }
            }
        }
        #region 命令
        public ICommand CallPhoneCommand
        {
            get
            {
                // A new Command is built on each get. It ignores a null or empty number and
                // otherwise passes the number to the platform dialer.
                return new Command<string>(phone =>
                {
                    if (string.IsNullOrEmpty(phone)) return;
                    PhoneDialer.Open(phone);
                });
            }
        }
        #endregion
    }
}
