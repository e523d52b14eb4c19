/*
 * Builds the entries for the salesman list and the photo list of the KV customer form.
 * SalesmanItem wraps one employee DTO, copies its fields and composes a one-line tip, and its
 * delete command removes it from the parent SalesmanItems collection. AddSalesmanItem is the add
 * row: its command checks whether the parent already holds a default employee, opens the employee
 * picker page, and adds the chosen employee unless one with the same EmpId is already listed.
 * PhotoItems fills itself from a customer DTO's photos and later writes each entry's remote photo
 * data back into the DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.AddCustomer;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    public class SalesmanItem : ViewModelBase, IAddItem<SalesmanListItemType>
    {
        /// <summary>
        /// Collection that owns this entry; DeleteCommand removes this instance from it.
        /// </summary>
        private SalesmanItems _parent;


        public KAEmployeeDto Employ { get; set; }

        public String EmloyeeTip { get; set; }

        public SalesmanItem(SalesmanItems parent, KAEmployeeDto employ)
        {
            _parent = parent;
            Employ = employ;
            Name = employ.EmpName;
            SalesCode = employ.EmpCode;
            IsEnable = employ.IsValid;
            Remark = employ.Remark;
            OrgName = employ.OrgName;

            // The tip starts with the organisation name, then adds the remark and the default
            // marker, each after " | ", only when they apply. For example, org "North", remark
            // "VIP" and a default employee give "North | VIP | 默认".
            StringBuilder nameBuilder = new StringBuilder(employ.OrgName);
            if (!string.IsNullOrEmpty(employ.Remark))
            {
                nameBuilder.Append(" | ").Append(employ.Remark);
            }

            if (employ.IsDefault)
            {
                nameBuilder.Append(" | ").Append("默认");
            }
            
            EmloyeeTip = nameBuilder.ToString();
        }

        public string Name { get; set; }
        public string Id { get; set; }
        public string SalesCode { get; set; }
        public string OrgName { get; set; }
        public bool IsEnable { get; set; }
        public string Remark { get; set; }

        public SalesmanListItemType ItemType
        {
            get { return SalesmanListItemType.Salesman; }
        }

        /// <summary>
        /// Each read builds a new Command, and running it removes this exact instance from the
        /// parent.
        /// </summary>
        public ICommand DeleteCommand => new Command(() =>
        {
            _parent.Remove(this);
        });
    }

    public class AddSalesmanItem : IAddItem<SalesmanListItemType>
    {
        private SalesmanItems _parent;

        public AddSalesmanItem(SalesmanItems parent)
        {
            _parent = parent;
        }

        public SalesmanListItemType ItemType
        {
            get { return SalesmanListItemType.AddSalesman; }
        }

        public ICommand AddSalesmanCommand
        {
            get
            {
                return new Command( async () =>
                {
                    // True when any existing salesman entry wraps a default employee; the flag is
                    // handed to the picker page as its last argument.
                    bool haveSalesman = _parent.Count(item =>
                    {
                        if (item is SalesmanItem salesmanItem && salesmanItem.Employ.IsDefault)
                        {
                            return true;
                        }

                        return false;
                    }) > 0; 
                    
                    await NavigationHelper.PushPageAsync<AddKaEmployeePage>(new AddKaEmployeePage(employ =>
                    {
                        // The callback runs with the picked employee, and an entry with the same
                        // EmpId already in the list makes the pick a no-op, so one employee is
                        // never listed twice.
                        var existsSalesman = _parent
                            .Where(salesmanIte => salesmanIte is SalesmanItem d && d.Employ.EmpId == employ.EmpId)
                            .FirstOrDefault();
                        
                        if (existsSalesman != null)
                        {
                            return;
                        }
                        
                        // The picker is given only the Kv employee type, and the new entry shares
                        // the same parent so its delete command works.
                        _parent.AddSalesmanItem(new SalesmanItem(_parent, employ));
                            
                    }, new List<EmployeeCustomerType>
                    {
                        EmployeeCustomerType.Kv
                    }, haveSalesman));
                });

            }
        }
    }
    
    public class PhotoItems : ObservableRangeCollection<ShowPhoto>, IKvGenerateItem<CustomerKvDto>
    {
        public string CheckErrorMessage => Resource.AtLeastOnePhoto;
        
        public void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            // A null DTO or a null photo list adds nothing; each remote photo becomes a ShowPhoto
            // marked as remote that keeps the original DTO in RemotePhotoExtra.
            customerKv?.KACustomerPhotoDtos?.ForEach(photo =>
            {
                this.Add(new ShowPhoto
                {
                    PhotoId = photo.Id,
                    PhotoPath = photo.PhotoPathUrl,
                    IsRemotePath = true,
                    RemotePhotoExtra = photo,
                });
            });
        }

        public bool CheckInput()
        {
            return true;
        }

        public void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            // The DTO's photo list is replaced outright by each entry's RemotePhotoExtra, in list
            // order, and an entry without one gives a null element.
            customerKv.KACustomerPhotoDtos = this.Select(item =>
            {
                return item.RemotePhotoExtra;
            }).ToList();
        }
    }
}
