/*
 * Builds the bank-card notice popup shown in the employee incentive flow. The constructor turns a
 * BindBankStatus into the icon, title, body text and button caption that the view binds to.
 * GoBindCardCommand decides where the button leads. Statuses that still need a card, extra bank
 * details or a contract signature open AddOrEditBankPage with SignSuccessFunc passed through,
 * while SignAgreementComplete opens the incentive web page and then runs
 * ParticipateMotivationCenterAction. Both callbacks are read only when the command runs, so they
 * can be assigned after construction.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.EmployeesIncentiveActives;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives
{
    /// <summary>
    /// 绑定银行卡通知弹框
    /// </summary>
    public class BindBankCardMeassageAlertViewModel : ViewModelBase
    {
        private string _imageSource;

        public string ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        private string _title;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private string _contentDesc;

        public string ContentDesc
        {
            get => _contentDesc;
            set => SetProperty(ref _contentDesc, value);

        }

        private string _buttonTitle;

        public string ButtonTitle
        {
            get => _buttonTitle;
            set => SetProperty(ref _buttonTitle, value);
        }


        /// <summary>
        /// Kept so GoBindCardCommand can branch on the status given to the constructor; reassigning
        /// it changes where the button leads but not the texts already chosen.
        /// </summary>
        public BindBankStatus BankStatus { get; set; }

        /// <summary>
        /// 执行参与激励活动的回调方法（从PopupPage跳转到WebView后执行）
        /// </summary>
        public Action ParticipateMotivationCenterAction { get; set; }

        /// <summary>
        /// Handed to AddOrEditBankPage as its SuccessFunc; the value is read when the button is
        /// pressed, not at construction.
        /// </summary>
        public Func<System.Threading.Tasks.Task<bool>> SignSuccessFunc { get; set; }

        public BindBankCardMeassageAlertViewModel(BindBankStatus bankStatus)
        {
            this.BankStatus = bankStatus;
            // The four bind or sign statuses get the alert icon; every other status, such as
            // SignAgreementComplete, gets the success icon.
            switch (bankStatus)
            {
                case BindBankStatus.StartingBindBankCard:
                case BindBankStatus.FillBankInfo:
                case BindBankStatus.AgreementUpdate:
                case BindBankStatus.AgreementOverDate:
                    ImageSource = "icon_bindcard_alert";
                    break;
                default:
                    ImageSource = "icon_bindcard_success";
                    break;
            }

            switch (bankStatus)
            {
                case BindBankStatus.StartingBindBankCard:
                    Title = "参与活动请先绑卡";
                    break;
                case BindBankStatus.FillBankInfo:
                    Title = "银行卡信息补充";
                    break;
                case BindBankStatus.AgreementUpdate:
                case BindBankStatus.AgreementOverDate:
                    Title = "协议更新提示";
                    break;
                default:
                    Title = "恭喜！注册成功！";
                    break;
            }
            // AgreementUpdate has no case here and takes the default text, which is replaced below
            // with server content; where default sits among the cases does not change which case
            // matches.
            switch (bankStatus)
            {
                case BindBankStatus.StartingBindBankCard:
                    ContentDesc = "参与激励活动请先绑定您的收款银行卡等信息，避免您的激励费用无法顺利到账";
                    break;
                case BindBankStatus.FillBankInfo:
                    ContentDesc = "费用支付需银行代码及联行号信息，为了避免支付失败，请维护对应信息后提交";
                    break;
                default:
                    ContentDesc = "参与指定活动，且注册信息审核通过后，我司将打款到您绑定银行卡。若要修改银行卡信息请前往“我的-个人信息“进行修改";
                    break;
                case BindBankStatus.AgreementOverDate:
                    ContentDesc = "您当前的一年期协议已到期，如需继续执行活动，请重新签署，签署后可以继续执行。";
                    break;
            }

            switch (bankStatus)
            {
                case BindBankStatus.StartingBindBankCard:
                    ButtonTitle = "去绑卡";
                    break;
                case BindBankStatus.FillBankInfo:
                    ButtonTitle = "知道了";
                    break;
                default:
                    ButtonTitle = "开启赚钱之旅";
                    break;
                case BindBankStatus.AgreementUpdate:
                case BindBankStatus.AgreementOverDate:
                    ButtonTitle = "去签署";
                    break;

            }

            // Runs after the switches so the server's update text wins; it is read from the
            // service's current contract at construction time, so later changes there do not reach
            // this popup.
            if (bankStatus == BindBankStatus.AgreementUpdate)
            {
                //处理协议更新后提示内容为服务器最新提示
                this.ContentDesc = EmployeesIncentiveContractService.Instance.IncentiveContractDto.UpdateContent;
            }
        }

        /// <summary>
        /// Expression-bodied, so each read builds a new Command.
        /// </summary>
        public ICommand GoBindCardCommand => new Command(async () =>
        {
            switch (BankStatus)
            {
                case BindBankStatus.StartingBindBankCard:
                case BindBankStatus.AgreementOverDate:
                case BindBankStatus.FillBankInfo:
                case BindBankStatus.AgreementUpdate:
                    await Helpers.NavigationHelper.PushPageAsync(new AddOrEditBankPage(BankStatus) { SuccessFunc = SignSuccessFunc }, true);
                    break;
                // Pushes the web page first and only then calls ParticipateMotivationCenterAction;
                // any status not listed in this switch makes the button do nothing.
                case BindBankStatus.SignAgreementComplete:
                    //WebView地址
                    await Helpers.NavigationHelper.PushPageAsync(new WebContentPage(ApiConstants.ParticipateMotivationCenter, null, null, null, null, false, new Views.Config() { ShowStatusBar = false, ShowToolbar = false }), true);
                    //执行参与激励活动的回调方法（从PopupPage跳转到WebView后执行）
                    ParticipateMotivationCenterAction?.Invoke();
                    break;
            }
        });
    }
}
