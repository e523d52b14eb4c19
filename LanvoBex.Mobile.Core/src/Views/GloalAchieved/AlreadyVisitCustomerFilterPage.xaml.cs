/*
 * Shows a popup where the user picks query parameters, seeded from the given parameter object
 * through the view model. Committing, tapping the background box and pressing the back button all
 * close the popup through SendBackgroundClicked. The date field opens a year-month picker below
 * DateLayout, and its selection is written back into the view model.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.GoalAchieved;
using LanvoBex.Mobile.Core.Views.Achievement;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.GloalAchieved
{
    /// <summary>
    /// 拜访目标达成率筛选界面
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlearyVisitCustomerFilterPage : LayoutPopupPage
    {
        /// <summary>
        /// 构造AlearyVisitCustomerFilterPage对象.
        /// </summary>
        /// <param name="param">默认查询参数</param>
        public AlearyVisitCustomerFilterPage(AlreadyVisitFilterParam param, Action<AlreadyVisitFilterParam> commitCallback = null)
        {
            InitializeComponent();
            // The caller's callback runs first with the committed parameters, then the popup
            // closes.
            viewModel.CommitCallback = a =>
            {
                commitCallback?.Invoke(a);
                SendBackgroundClicked();
            };
            //设置传入参数
            viewModel.Init(param);
        }

        void Box_Tapped(object sender, EventArgs e)
        {
            SendBackgroundClicked();
        }

        /// <summary>
        /// 控制物理返回按钮
        /// </summary>
        /// <returns>true</returns>
        protected override bool OnBackButtonPressed()
        {
            SendBackgroundClicked();
            // Returning true stops the platform's own back handling, so the popup is closed only
            // through SendBackgroundClicked.
            return true;
        }

        async void DatePicker_Tapped(object sender, EventArgs e)
        {
            // The picker is given a lambda, not a value, so it reads the view model's current date
            // when it needs it.
            var page = new YearMonthFilterPage(ButtonType.Pick, () => viewModel.SelectDate);
            page.SelectionChanged += PickDatePage_SelectionChanged;
            await this.ShowAsDownAsync(DateLayout, page);
        }

        void PickDatePage_SelectionChanged(object sender, Xamarin.Forms.Internals.EventArg<DateTime> e)
        {
            viewModel.SelectDate = e.Data;
        }
    }
}
