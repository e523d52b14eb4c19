/*
 * Loads the given filter parameters into the view model and lets the user pick a year and month
 * from a drop-down picker. Finished queries go to the caller's callback, and tapping the
 * background box, pressing back and completing a query all call SendBackgroundClicked.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.GoalAchieved;
using LanvoBex.Mobile.Core.Views.Achievement;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.GloalAchieved
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerTerminalAchieveFilterPage : LayoutPopupPage
    {
        /// <summary>
        /// 目标达成筛选弹出框
        /// </summary>
        /// <param name="selectParam"></param>
        /// <param name="queryCallback"></param>
        public CustomerTerminalAchieveFilterPage(FilterQueryParam selectParam = null, Action<FilterQueryParam> queryCallback = null)
        {
            InitializeComponent();

            //数据初始化
            this.viewModel.InitAsync(selectParam);

            // A null caller callback is skipped, but SendBackgroundClicked still runs after each
            // query.
            this.viewModel.QueryCallback = async (param) =>
            {
                queryCallback?.Invoke(param);
                SendBackgroundClicked();
            };
        }
        private void Box_Tapped(object sender, EventArgs e)
        {
            SendBackgroundClicked();
        }
        protected override bool OnBackButtonPressed()
        {
            SendBackgroundClicked();
            // Returning true marks the back press as handled, so default back navigation does not
            // happen.
            return true;
        }
        private async void DatePicker_Tapped(object sender, EventArgs e)
        {
            // The lambda reads SelectDate each time it is called, so the picker sees the current
            // value.
            var pickPage = new YearMonthFilterPage(ButtonType.Pick, () => { return viewModel.SelectDate; });
            pickPage.SelectionChanged += PickDatePage_SelectionChanged;

            await this.ShowAsDownAsync(this.DateLayout, pickPage);
        }

        private void PickDatePage_SelectionChanged(object sender, EventArg<DateTime> e)
        {
            this.viewModel.SelectDate = e.Data;
        }
    }
}
