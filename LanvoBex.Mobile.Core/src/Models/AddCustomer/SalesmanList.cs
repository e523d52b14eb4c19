/*
 * Salesman section of the add-customer form. SalesmanItems starts with one AddSalesmanItem row,
 * and each salesman after it is a SalesmanItem that wraps an employee relation DTO. The add row
 * opens an employee picker filtered by branch and turns a new pick into a row. All three classes
 * subscribe to CustomerAccountHeaderChanged, so rows created later get the branch chosen last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Core.Views.Customer.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class SalesmanItems : ObservableRangeCollection<IAddItem<SalesmanListItemType>>, ICustomerTemplate
    {
        private CustomerCompBranch _branch;
        private AddCustomerImpletation impletation;
        public SalesmanItems(AddCustomerImpletation impletation,CustomerCompBranch branch=null)
        {
            _branch = branch;
            this.impletation = impletation;
            impletation.CustomerAccountHeaderChanged += compBranch =>
            {
                _branch = compBranch;
            };
            // The add row goes in first, and CheckInput counts it out on the assumption that there
            // is exactly one such row.
            Add(new AddSalesmanItem(this, impletation,branch));
        }

        public void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            var empls = customerDetail.CustomerEmployeesRel;
            if(empls!=null && empls.Any())
            {
                // Only employees whose EmpId no existing SalesmanItem holds get a row, and the add
                // row never matches. With a row for EmpId 5, saved relations 5 and 7 add only 7.
                // ToList finishes the query over this collection before any row is added.
                var reateSalemans = empls.Where(emp => this.All(item => {
                    if (item is SalesmanItem salesman)
                    {
                        return salesman.Employ?.EmpId != emp.EmpId;
                    }
                    return true;
                })).Select(emp => new SalesmanItem(this, emp, impletation,_branch)).ToList();
                foreach (var createSalesMan in reateSalemans)
                {
                    AddSalesmanItem(createSalesMan);
                }
            }
        }

        public void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // Only SalesmanItem rows contribute, in collection order; the add row is dropped, and
            // with no salesmen the result is an empty list rather than null.
            customerFormParam.CustomerEmployeesRel = this.Where(item => item is SalesmanItem).Select(item => (item as SalesmanItem).Employ).ToList();
        }

        public void AddSalesmanItem(SalesmanItem salesmanItem)
        {
            Add(salesmanItem);
        }

        public string ErrorInputMessage { get; }
        public bool CheckInput()
        {
            // Leaves out the add row: a Count of 1 gives 0 and false, while a Count of 3 means two
            // salesmen and true.
            return (this.Count - 1) > 0;
        }
    }

    public class SalesmanItem:ViewModelBase, IAddItem<SalesmanListItemType>
    {
        private CustomerCompBranch _branch;
        private SalesmanItems _parent;

        public CustomerEmployeeRelDto Employ { get; set; }
        public string EmloyeeTip { get; set; }
        /// <summary>
        /// The display properties are copied from employ once, here; GenerateCustomer reads Employ,
        /// so editing Name or Remark afterwards does not reach the form data.
        /// </summary>
        public SalesmanItem(SalesmanItems parent, CustomerEmployeeRelDto employ, AddCustomerImpletation impletation,CustomerCompBranch branch =null)
        {
            _branch = branch;
            _parent = parent;
            impletation.CustomerAccountHeaderChanged += comBranch =>
            {
                _branch = comBranch;
            };
            Employ = employ;
            Name = employ.EmpName;
            SalesCode = employ.EmpCode;
            IsEnable = employ.IsValid;
            Remark = employ.Remark;
            // EmloyeeTip is the code alone, or the code, " | " and the remark when a remark
            // exists: code A01 with remark north gives "A01 | north".
            var tipStr = new StringBuilder(employ.EmpCode);
            if(!string.IsNullOrEmpty(employ.Remark)){
                tipStr.Append(" | ").Append(employ.Remark);
            }
            EmloyeeTip = tipStr.ToString();
        }
        public string Name { get; set; }
        public string Id { get; set; }
        public string SalesCode { get; set; }
        public bool IsEnable { get; set; }
        public string Remark { get; set; }

        public SalesmanListItemType ItemType => SalesmanListItemType.Salesman;

        /// <summary>
        /// Each read builds a new command, which removes this row from the parent list.
        /// </summary>
        public ICommand DeleteCommand => new Xamarin.Forms.Command(() =>
                                                                    {
                                                                        _parent.Remove(this);
                                                                    });

    }

    public class AddSalesmanItem : IAddItem<SalesmanListItemType>
    {
        private SalesmanItems _parent;
        private AddCustomerImpletation impletation;
        private CustomerCompBranch _branch;
        public AddSalesmanItem(SalesmanItems parent, AddCustomerImpletation impletation, CustomerCompBranch branch = null)
        {
            _branch = branch;
            this.impletation = impletation;
            impletation.CustomerAccountHeaderChanged += (a)=>_branch = a;
            this._parent = parent;
        }
        public SalesmanListItemType ItemType => SalesmanListItemType.AddSalesman;

        /// <summary>
        /// Opens the employee picker limited to the tracked branch's id, or to 0 when no branch is
        /// known, and waits for its Selected event.
        /// </summary>
        public ICommand AddSalesmanCommand => new Command(async () => 
                                                          {
                                                              var employeePickPage = new EmployeePickPage {
                                                                  BranchId=_branch?.Id??0
                                                              };
                                                              employeePickPage.Selected += PickPageOnSelected;
                                                              await NavigationHelper.PushPopupAsync(employeePickPage);
                                                          });

        private async void PickPageOnSelected(object sender, DataPickResult e)
        {
            // A pick whose id already has a row is ignored, which leaves the picker open and still
            // subscribed so that another employee can be chosen.
            if (_parent.Count(salesmanIte =>
            {
                if (  salesmanIte is SalesmanItem salesmanItem)
                {
                    return salesmanItem.Employ.EmpId == e.Id;
                }
                return false;
            }) > 0)
            {
                  return;
            }
            if (sender is EmployeePickPage parentPage)
            {
                // Unsubscribing before the popup closes stops a later Selected from this page from
                // adding a second row.
                parentPage.Selected -= PickPageOnSelected;
                await NavigationHelper.PopPopupAsync();
            }
            // The row is built from the pick with IsValid set to true; a Remark value in Extends
            // that is not a string becomes null through the as cast.
            _parent.AddSalesmanItem(new SalesmanItem(_parent, new CustomerEmployeeRelDto
            {
                EmpId = e.Id,
                EmpCode = e.Code,
                IsValid = true,
                Remark = e.Extends["Remark"] as string,
                EmpName = e.Name
            },impletation,_branch));

        }
    }
}
