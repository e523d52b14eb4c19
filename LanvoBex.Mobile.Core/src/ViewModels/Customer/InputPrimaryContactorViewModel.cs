/*
 * Backs a form for a primary contact's name, phone and job. The constructor copies the fields from
 * an existing contact, which may be null. The job command picks a job in a popup. Commit validates
 * the fields and hands a new contact to SelectCallback before closing the page.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class InputPrimaryContactorViewModel : ViewModelBase
    {
        private string _roleName;
        private KaPrimaryConcator _selectContactor;
        private List<LovTypeDto> _contactorJobs;
        /// <summary>
        /// Code of the chosen job, kept apart from RoleName so that the committed contact carries
        /// both.
        /// </summary>
        string _selectJobCode;
        public InputPrimaryContactorViewModel(List<LovTypeDto> contactorJobs, KaPrimaryConcator selectContactor)
        {
            _selectContactor = selectContactor;
            _contactorJobs = contactorJobs;
            Name = _selectContactor?.Name;
            RoleName = _selectContactor?.RoleName;
            TelNo = _selectContactor?.TelNo;
            _selectJobCode = _selectContactor?.RoleCode;
        }

        /// <summary>
        /// Name and TelNo raise no change notifications; only RoleName does, so a job picked in the
        /// popup refreshes the view.
        /// </summary>
        public string Name { get; set; }
        public string TelNo { get; set; }
        public string RoleName
        {
            get { return _roleName; }
            set { this.SetProperty(ref _roleName, value); }
        }


        /// <summary>
        /// The getter builds a new Command on each read. The popup callback sets the display name
        /// and the code together so they stay matched.
        /// </summary>
        public ICommand SelectContactorJobCommand => new Command(async () =>
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectLovTypeViewModel(_contactorJobs, _selectJobCode)
            {
                SelectTitle = "选择职务",
                SelectCallback = new Action<LovTypeDto>((job) =>
                {
                    RoleName = job.Name;
                    _selectJobCode = job.Code;
                })
            }, false));
        });

        public Action<KaPrimaryConcator> SelectCallback { get; set; }

        protected async override void OnCommitClick()
        {
            // Checks run in the order name, phone, job; the first empty one shows a toast and
            // stops the commit.
            if (string.IsNullOrEmpty(this.Name))
            {
                this.DialogService.Toast("请输入姓名");
                return;
            }
            if (string.IsNullOrEmpty(this.TelNo))
            {
                this.DialogService.Toast("请输入联系电话");
                return;
            }
            if (string.IsNullOrEmpty(this.RoleName))
            {
                this.DialogService.Toast("请选择联系人职务");
                return;
            }
            // A new contact is built instead of changing the one passed in; the callback receives
            // it before the page is popped.
            var contactor = new KaPrimaryConcator
            {
                Name = this.Name,
                RoleCode = _selectJobCode,
                RoleName = this.RoleName,
                TelNo = this.TelNo
            };
            SelectCallback?.Invoke(contactor);
            await NavigationHelper.PopPageAsync();
        }
    }
}
