/*
 * Shows a check-in result, filled from constructor arguments or, when time and location are empty
 * and info is null, from a view-model callback. The stored record feeds the records popup, and
 * closing returns to the navigation root.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.CheckAttendance;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using LanvoBex.Mobile.Core.Views.CheckAttendance;
using System;
using LanvoBex.Mobile.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Visit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignInSuccessPage : Base.BasePage
    {
        private CheckAcctendanceInfo _info;
        public SignInSuccessPage(string time,string location, CheckAcctendanceInfo info =null)
        {
            InitializeComponent();
            // Needs all three; an empty time with a record given still fills the labels directly.
            if (time == "" && location == "" && info == null)
            {
                var vm = new CheckAttendanceSuccessViewModel();
                BindingContext = vm;
                vm.action = async (obj) =>
                {
                    _info = obj;
                    lblTime.Text = obj.CreateTime;
                    lblLocation.Text = obj.Address;
                    lblRemark.Text = obj.TypeDesc;
                    // Holiday entries get no records button.
                    button.IsVisible = obj.Type != Data.Enums.ChuckAttendanceTypeEnum.Holidays;
                };
            }
            // Runs in both modes, so the view-model mode starts with blank labels and a null
            // record until the callback fills them.
            _info = info;
            lblTime.Text = time;
            lblLocation.Text = location;
            if(info!=null)
            {
                lblRemark.Text = info.Type.GetDescription();
            }

            // Shared by both modes.
            img.Source = "SIGNIN_SUCCESS_NORMAL";
            lblTip.Text = "打卡成功";
        }

        private async void Button_Close_Clicked(object sender, EventArgs e)
        {
            await NavigationHelper.PopToRootAsync();
        }


        private async void ButtonViewingRecordsClicked(object sender, EventArgs e)
        {
            // Uses the label text and record held at click time; the popup's callback only closes
            // it.
            await NavigationHelper.PushPopupAsync<CheckAttendanceInfoPopPage>(new CheckAttendanceInfoPopPage(lblLocation.Text, null, _info, async (obj) =>
            {
                await NavigationHelper.PopPopupAsync(true);
            }));
        }
    }
}
