/*
 * Backs a form for writing a customer's visit record. On construction it sets both dates to today
 * and starts loading any existing visit record, copying its fields into the bound properties and
 * its id into _infoId. SaveCommand validates the content and, for customers other than food
 * terminals, the visitee name and job title. It then updates the loaded record when _infoId is
 * positive or adds a new one otherwise. After a successful call it shows a toast, runs
 * SubmitCallback and pops the page.
 */
using System;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Core.Helpers;
using System.Windows.Input;
using LanvoBex.Mobile.Service.Interfaces;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    public class VisitInfoWriteViewModel : ViewModelBase
    {
        private bool _isKeyman;
        /// <summary>
        /// 是否关键拜访
        /// </summary>
        public bool IsKeyman
        {
            get
            {
                return _isKeyman;
            }
            set { SetProperty(ref _isKeyman, value, nameof(IsKeyman)); }
        }
        /// <summary>
        /// 是否合作
        /// </summary>
        private bool _isCooperation;
        public bool IsCooperation
        {
            get
            {
                return _isCooperation;
            }
            set { SetProperty(ref _isCooperation, value, nameof(IsCooperation)); }
        }

        private string _visiterName;
        /// <summary>
        /// 受访人姓名
        /// </summary>
        public string VisiterName
        {
            get
            {
                return _visiterName;
            }
            set { SetProperty(ref _visiterName, value, nameof(VisiterName)); }
        }

        private string _visiterJobTitle;
        /// <summary>
        /// 受访人职务
        /// </summary>
        public string VisiterJobTitle
        {
            get
            {
                return _visiterJobTitle;
            }
            set { SetProperty(ref _visiterJobTitle, value, nameof(VisiterJobTitle)); }
        }

        private string _content;
        /// <summary>
        /// 拜访内容/行动结果
        /// </summary>
        public string Content
        {
            get
            {
                return _content;
            }
            set { SetProperty(ref _content, value, nameof(Content)); }
        }
        private string _customerInfoChannel;

        public string CustomerInfoChannel
        {
            get
            {
                return _customerInfoChannel;
            }
            set { SetProperty(ref _customerInfoChannel, value, nameof(CustomerInfoChannel)); }
        }

        private DateTime? _nextVisitDate;
        /// <summary>
        /// 下次拜访时间/下次进展时间
        /// </summary>
        public DateTime? NextVisitDate
        {
            get
            {
                return _nextVisitDate;
            }
            set { SetProperty(ref _nextVisitDate, value, nameof(NextVisitDate)); }
        }

        private DateTime? _preCooperationDate;
        /// <summary>
        /// 预计合作时间
        /// </summary>
        public DateTime? PreCooperationDate
        {
            get
            {
                return _preCooperationDate;
            }
            set { SetProperty(ref _preCooperationDate, value, nameof(PreCooperationDate)); }
        }

        /// <summary>
        /// An optional hook run after a save succeeds and before the page is popped; the ?. call
        /// skips it when it is unset.
        /// </summary>
        public Action SubmitCallback { get; set; }
        private readonly IKaService _kvService;
        /// <summary>
        /// kaCustomerType defaults to null, which keeps the name and job-title checks required.
        /// </summary>
        public VisitInfoWriteViewModel(long customerId, bool isCooperation, KaCustomerType? kaCustomerType = null)
        {
            _kvService = GetService<IKaService>();
            _customerId = customerId;
            IsCooperation = isCooperation;
            // Both dates start as today with no time part; a loaded record overwrites them.
            NextVisitDate = DateTime.Now.Date;
            PreCooperationDate = DateTime.Now.Date;
            KaCustomerType = kaCustomerType;
            // Started without awaiting, so the constructor returns at once with the defaults and
            // the loaded values arrive later through change notifications. A save made before the
            // lookup returns still sees _infoId 0 and adds a record.
            SetInfoIdAsync();
        }

        private KaCustomerType? KaCustomerType { get; set; }

        /// <summary>
        /// True when no customer type is given or the type is anything other than FoodTerminal. For
        /// example, null gives true and FoodTerminal gives false, so food terminals skip the name
        /// and job checks.
        /// </summary>
        private bool MustCheckJobAndName => KaCustomerType.HasValue ? KaCustomerType.Value != Data.Models.Kv.KaCustomerType.FoodTerminal : true;

        public ICommand ToggleIsKeymanCommand
        {
            get
            {
                // Flips the flag on each execution; for example, false becomes true on the first
                // tap.
                return new Command(() => { IsKeyman = !IsKeyman; });
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The checks run in a fixed order (content, then name, then job title) and
                    // stop at the first failure with one toast. Whitespace-only text counts as
                    // empty.
                    if (string.IsNullOrWhiteSpace(Content))
                    {
                        DialogService.Toast("请先填写拜访内容");
                        return;
                    }

                    // 终端店不要求填写
                    if (MustCheckJobAndName && string.IsNullOrWhiteSpace(VisiterName))
                    {
                        DialogService.Toast("请先填拜访人姓名");
                        return;
                    }

                    // 终端店不要求填写
                    if (MustCheckJobAndName && string.IsNullOrWhiteSpace(VisiterJobTitle))
                    {
                        DialogService.Toast("请先填写拜访人职务");
                        return;
                    }

                    await TryRequest(async () =>
                    {
                        // A positive id means SetInfoIdAsync found an existing record, so that
                        // record is updated by its id; otherwise a new one is created.
                        if (_infoId > 0)
                        {
                            await _kvService.UpdateVisitOrActionInfoAsync(new VisitInfoDto()
                            {
                                VisiterName = VisiterName,
                                IsKeyman = IsKeyman,
                                Content = Content,
                                CustomerInfoChannel = CustomerInfoChannel,
                                NextVisitDate = NextVisitDate,
                                PreCooperationDate = PreCooperationDate,
                                VisiterJobTitle = VisiterJobTitle,
                                CustomerId = _customerId
                            }, _infoId);
                        }
                        else
                        {
                            await _kvService.AddVisitOrActionInfoAsync(new VisitInfoDto()
                            {
                                VisiterName = VisiterName,
                                IsKeyman = IsKeyman,
                                Content = Content,
                                CustomerInfoChannel = CustomerInfoChannel,
                                NextVisitDate = NextVisitDate,
                                PreCooperationDate = PreCooperationDate,
                                VisiterJobTitle = VisiterJobTitle,
                                CustomerId = _customerId
                            });
                        }
                        // These steps follow the await inside the same lambda, so they run only
                        // when the service call returns without throwing.
                        DialogService.Toast("已保存");
                        SubmitCallback?.Invoke();
                        await NavigationHelper.PopPageAsync();
                    });
                });
            }
        }


        /// <summary>
        /// _infoId stays 0 until a lookup returns a record; SaveCommand uses it to choose between
        /// update and add.
        /// </summary>
        long _customerId, _infoId;
        private async System.Threading.Tasks.Task SetInfoIdAsync()
        {
            await TryRequest(async () =>
            {
                // Looks up this customer's record of the 拜访 visit type.
                var result = await _kvService.GetVisitOrActionAsync(_customerId, LanvoBex.Mobile.Data.Enums.CustomerVisitType.拜访);
                // With no record, the constructor defaults remain and _infoId stays 0.
                if (result != null)
                {
                    _infoId = result.Id;
                    IsKeyman = result.IsKeyman;
                    VisiterName = result.RespondentName;
                    VisiterJobTitle = result.RespondentRole;
                    Content = result.VisitDescribe;
                    CustomerInfoChannel = result.InfoChannel;
                    // The record's dates replace the today defaults set in the constructor.
                    NextVisitDate = result.NextVisitTime;
                    PreCooperationDate = result.CooperationTime;
                }
            }, true, false);
        }
    }
}
