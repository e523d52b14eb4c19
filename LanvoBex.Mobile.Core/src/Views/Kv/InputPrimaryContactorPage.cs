using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    /// <summary>
    /// 主要联系人: name, role (one of contactorJobs) and phone of a key account's contact. The
    /// contact given is edited, otherwise a new one is made; the callback gets it on commit.
    /// </summary>
    public class InputPrimaryContactorPage : ToolbarPage
    {
        private readonly KaPrimaryConcator _contactor;
        private readonly List<LovTypeDto> _contactorJobs;
        private readonly Action<KaPrimaryConcator> _callback;
        private readonly InputEntryItemView _name = new InputEntryItemView { Tip = "姓名", MustInput = true, Padding = new Thickness(0, 16) };
        private readonly SelectItemView _role = new SelectItemView { Tip = "职务", MustInput = true, Padding = new Thickness(0, 16) };
        private readonly InputEntryItemView _telNo = new InputEntryItemView { Tip = "电话", MustInput = true, Keyboard = Keyboard.Telephone, Padding = new Thickness(0, 16) };

        public InputPrimaryContactorPage(List<LovTypeDto> contactorJobs, KaPrimaryConcator contactor, Action<KaPrimaryConcator> callback)
        {
            Title = "主要联系人";
            Shell.SetTabBarIsVisible(this, false);
            _contactorJobs = contactorJobs ?? new List<LovTypeDto>();
            _contactor = contactor ?? new KaPrimaryConcator();
            _callback = callback;
            _name.Content = _contactor.Name;
            _role.Content = _contactor.RoleName;
            _telNo.Content = _contactor.TelNo;
            _role.SelectCommand = new Command(OnSelectRole);
            var commitButton = new CommitButton { Text = "确定", Command = new Command(OnCommit) };
            ToolbarRightView = commitButton;
            SubContent = new StackLayout { Padding = new Thickness(16, 0), Spacing = 0, Children = { _name, _role, _telNo } };
        }

        private async void OnSelectRole()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectLovTypeViewModel(_contactorJobs, _contactor.RoleCode)
            {
                SelectTitle = "职务",
                SelectCallback = role =>
                {
                    _contactor.RoleCode = role.Code;
                    _contactor.RoleName = role.Name;
                    _role.Content = role.Name;
                }
            }, false));
        }

        private async void OnCommit()
        {
            if (string.IsNullOrWhiteSpace(_name.Content) || string.IsNullOrEmpty(_contactor.RoleCode) || string.IsNullOrWhiteSpace(_telNo.Content))
            {
                UserDialogs.Instance.Toast(Localizations.Resource.PleaseInputMustInput);
                return;
            }
            _contactor.Name = _name.Content;
            _contactor.TelNo = _telNo.Content;
            _callback?.Invoke(_contactor);
            await NavigationHelper.PopPageAsync();
        }
    }
}
