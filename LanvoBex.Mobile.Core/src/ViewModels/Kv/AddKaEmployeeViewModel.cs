/*
 * Lets the user pick one employee from a selection page and mark them as the default (main)
 * responsible person. The chosen employee's details, together with the edited remark and the
 * default flag, are handed back through SelectCallback. HasMoranAlready locks the default flag, so
 * only one default can be set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    public class AddKaEmployeeViewModel : ViewModelBase
    {
        private KaSalesmanDto _employee;
        private string _name;
        private string _orgName;
        private string _code;
        private string _remark;
        private bool _isMoran;

        public Action<KAEmployeeDto> SelectCallback { get; set; }

        /// <summary>
        /// The setter reads value's fields without a null check, so it expects a non-null employee;
        /// selecting one turns IsMoran on only when no main responsible person exists yet.
        /// </summary>
        public KaSalesmanDto Employee
        {
            get => _employee;
            set
            {
                SetProperty(ref _employee, value);
                Name = value.Name;
                OrgName = value.OrgName;
                Remark = value.Remark;
                Code = value.Code;
                IsMoran = !HasMoranAlready;
            }
        }

        /// <summary> 可选的员工类型 </summary>
        public List<EmployeeCustomerType> EmployType { get; set; }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Code
        {
            get => _code;
            set => SetProperty(ref _code, value);
        }

        public string OrgName
        {
            get => _orgName;
            set => SetProperty(ref _orgName, value);
        }

        public bool IsMoran
        {
            get => _isMoran;
            set => SetProperty(ref _isMoran, value);
        }

        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        /// <summary> 是否已经存在主负责人 </summary>
        public bool HasMoranAlready { get; set; }

        public ICommand SelectEmployeeCommand => new Command(async () =>
        {
            // Passes the current employee's Id, or -1 when none is selected; the page's callback
            // assigns the pick through the Employee setter.
            await NavigationHelper.PushPageAsync(new SelectKvEmployeeListPage(Employee?.Id ?? -1, EmployType, emp =>
            {
                Employee = emp;
            }));
        });

        /// <summary>
        /// param must be a string such as "true"; IsMoran changes only when the parsed value
        /// differs and HasMoranAlready is false, e.g. "true" with IsMoran false sets it true.
        /// </summary>
        public ICommand OpenCheckCommand => new Command(param =>
        {
            if (bool.TryParse((string)param, out var b) && b != IsMoran)
            {
                if (!HasMoranAlready)
                {
                    IsMoran = b;
                }
            }
        });

        public AddKaEmployeeViewModel()
        {

        }

        /// <summary>
        /// Without SelectCallback the commit does nothing and the page stays open.
        /// </summary>
        protected override async void OnCommitClick()
        {
            if (Employee == null)
            {
                DialogService.Toast(Resource.ToastSelectEmployee);
                return;
            }
            if (SelectCallback != null)
            {
                // Code, id, validity, name and org come from the selected employee, while Remark
                // and IsDefault come from this form's editable values.
                var emp = new KAEmployeeDto()
                {
                    EmpCode = Employee.Code,
                    EmpId = Employee.Id,
                    IsValid = Employee.IsValid,
                    EmpName = Employee.Name,
                    OrgName = Employee.OrgName,
                    Remark = Remark,
                    IsDefault = IsMoran
                };
                SelectCallback.Invoke(emp);
                await NavigationHelper.PopPageAsync();
            }
        }

    }
}
