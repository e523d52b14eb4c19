/*
 * Edits a price-approval request made of a reason and a list of approvers. A caller can seed it
 * through `Selected`. `OnSelectedApprovers` replaces the approvers with the ones picked elsewhere.
 * `ConfirmCommand` checks that both a reason and at least one approver are present, then passes a
 * fresh `PriceApprovalInfo` to the caller-supplied `ConfirmAction`.
 */
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceApproval
{
    public class PriceApprovalViewModel : ViewModelBase
    {
        #region 批准人
        private string _reason;
        public ObservableRangeCollection<SsoUserEntity> Approvers { get; } = new ObservableRangeCollection<SsoUserEntity>();

        /// <summary>
        /// A new command object is built on every read. Validation shows at most one toast and
        /// stops before the callback.
        /// </summary>
        public System.Windows.Input.ICommand ConfirmCommand => new Command(() =>
        {
            if (!CheckConfirmValid())
            {
                return;
            }

            ConfirmAction(GenerateResult());
        });

        public System.Windows.Input.ICommand DeleteApproverCommand => new Command<SsoUserEntity>(approver =>
        {
            Approvers.Remove(approver);
        });

        /// <summary>
        /// Set by the page that opens this screen; it receives the built result.
        /// </summary>
        public Action<PriceApprovalInfo> ConfirmAction { get; set; }

        /// <summary>
        /// Write-only. A null value clears `Reason` and adds nothing. Approvers from the value are
        /// appended to any already in the list, not substituted for them.
        /// </summary>
        public PriceApprovalInfo Selected
        {
            set
            {
                Reason = value?.Reason;

                // When `value` is null the lifted comparison `null > 0` is false, so this block is
                // skipped.
                if (value?.Approvers.Count > 0)
                {
                    Approvers.AddRange(value.Approvers);
                    RaisePropertyChanged(nameof(ApproverNames));
                }
            }
        }

        /// <summary>
        /// Names are joined with a semicolon; for example, two approvers named A and B give "A;B".
        /// </summary>
        public string ApproverNames => string.Join(';', Approvers.Select(approver => approver.Name).ToList());

        public string Reason
        {
            get => _reason;
            set
            {
                _reason = value;
                // Raising `InputLength` keeps the character counter in step with the reason text.
                RaisePropertyChanged(nameof(InputLength));
            }
        }

        public int InputLength => Reason?.Length ?? 0;

        /// <summary>
        /// Replaces the whole list; a null argument just leaves it empty.
        /// </summary>
        public void OnSelectedApprovers(List<SsoUserEntity> approvers)
        {
            Approvers.Clear();
            if (approvers != null) Approvers.AddRange(approvers);
            RaisePropertyChanged(nameof(ApproverNames));
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <returns></returns>
        private bool CheckConfirmValid()
        {
            // Null and empty text fail this check, but whitespace-only text passes. The reason is
            // checked before the approvers.
            if (string.IsNullOrEmpty(Reason))
            {
                DialogService.Toast("请输入申请原因");
                return false;
            }

            if (!Approvers.Any())
            {
                DialogService.Toast("请选择审批人");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 生成返回结果
        /// </summary>
        /// <returns></returns>
        private PriceApprovalInfo GenerateResult()
        {
            // The approvers are copied into a new list, so later edits here do not change the
            // returned info.
            return new PriceApprovalInfo
            {
                Reason = Reason,
                Approvers = Approvers.ToList()
            };
        }
        #endregion
    }

    /// <summary>
    /// Carries a reason and its approvers between the editing view model and its caller.
    /// </summary>
    public class PriceApprovalInfo
    {
        public List<SsoUserEntity> Approvers { get; set; }

        public string Reason { get; set; }
    }
}
