/*
 * Collects a reason key and an optional remark for a store that has no linked Amap POI, then hands
 * them to a caller-supplied callback. SelectReasonCommand stores the key passed as its command
 * parameter. SubmitCommand checks that a key is set, looks up its text in a fixed table, and
 * passes that text with the remark to Callback. The owner must assign Callback before submit runs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    /// <summary>
    /// 未关联高德地图反馈信息
    /// </summary>
    public class AmapPoiFeedbackViewModel : ViewModelBase
    {

        private string _notAvailableReason;
        /// <summary>
        /// 未关联原因
        /// </summary>
        public string NotAvailableReason
        {
            get { return _notAvailableReason; }
            set { SetProperty(ref _notAvailableReason, value); }
        }

        private string _notAvailableRemark;
        /// <summary>
        /// 未关联备注
        /// </summary>
        public string NotAvailableRemark
        {
            get { return _notAvailableRemark; }
            set { SetProperty(ref _notAvailableRemark, value); }
        }



        /// <summary>
        /// Maps the keys that SelectReasonCommand receives to the text sent on submit. A key not in
        /// this table throws KeyNotFoundException at submit.
        /// </summary>
        private static readonly IDictionary<string, string> _reasonNames = new Dictionary<string, string>
        {
            ["InaccurateLocation"] = "高德定位不准",
            ["PoiNotFound"] = "高德无此门店",
            ["NameChanged"] = "门店名称已更换",
        };

        /// <summary>
        /// 选择未关联原因
        /// </summary>
        public ICommand SelectReasonCommand => new Command<string>((args) =>
        {
            // Stores the raw key; it is turned into text only at submit.
            NotAvailableReason = args;
        });


        /// <summary>
        /// 未关联原因提交回调
        /// </summary>
        internal Func<string, string, Task> Callback { get; set; }

        /// <summary>
        /// 提交未关联原因
        /// </summary>
        public ICommand SubmitCommand => new AsyncCommand(async () =>
        {
            // A null, empty or whitespace-only reason stops the submit with an alert. The remark
            // is not checked and may be null.
            if (string.IsNullOrWhiteSpace(NotAvailableReason))
            {
                await DialogService.AlertAsync("请选择未关联原因");
                return;
            }

            // Callback gets the mapped text, not the key, followed by the remark as it stands.
            await Callback(_reasonNames[NotAvailableReason], NotAvailableRemark);
        });

    }
}
