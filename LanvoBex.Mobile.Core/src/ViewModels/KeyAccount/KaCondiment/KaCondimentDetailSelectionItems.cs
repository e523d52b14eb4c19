/*
 * Defines the tappable entries of a key-account customer detail screen. An abstract base holds the
 * customer id, title, icon, subtitle and check-mark flag, and subclasses either open a page or
 * show a count. Items that need the customer record copy from it in BackFillData, and items that
 * load extra state do so in StartTaskAsync. The fill-in, activity and sales items pick a forbidden
 * icon and ignore taps when PreferenceService.NotEmployee is true. The visit and activity items
 * ask ISelectionItemFeedback to refresh once their pushed page invokes its callback.
 */
using LanvoBex.Mobile.Core.Converter;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Core.Views.KeyAccount;
using LanvoBex.Mobile.Core.Views.KeyAccount.Hotel;
using LanvoBex.Mobile.Core.Views.VisitActive;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using SkiaSharp;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    /// <summary>
    /// 客户画像选择条目基类
    /// </summary>
    public abstract class AbstractKvSelectionItem : ViewModelBase
    {
        #region fields

        /// <summary>
        /// Protected so subclasses can pass the id to the pages they push and to service calls.
        /// </summary>
        protected long _customerId;

        private string _selectionText;
        private bool _showCheckMark;
        #endregion

        /// <summary>
        /// 构造方法
        /// 
        /// </summary>
        /// <param name="kaCustomerId">客户ID</param>
        /// <param name="text">显示文本</param>
        /// <param name="iconSource">图标资源名称</param>
        public AbstractKvSelectionItem(long kaCustomerId, string text,string iconSource)
        {
            // Text is set once here. The icon string is turned into an ImageSource by
            // Xamarin.Forms' implicit conversion.
            Text = text;
            IconSource = iconSource;
            _customerId = kaCustomerId;
        }

        public string Text { get; }

        /// <summary>
        /// SubTitle文本
        /// </summary>
        public string SelectionText
        {
            get => _selectionText;
            // SetProperty raises change notification, so a bound subtitle updates when a subclass
            // sets it later, as the visit count does after BackFillData.
            set => SetProperty(ref _selectionText , value);
        }

        public bool ShowCheckMark
        {
            get => _showCheckMark;
            set => SetProperty(ref _showCheckMark, value);
        }

        public virtual ImageSource IconSource { get; set; }

        /// <summary>
        /// Null in the base, so no check icon appears unless a subclass overrides it.
        /// </summary>
        public virtual ImageSource CheckIconSource => null;

        /// <summary>
        /// 点击事件
        /// </summary>
        public abstract void OnClick();

        /// <summary>
        /// 开始做异步任务，比如要显示订单件数，要访问Store，那么可以放到这里
        /// </summary>
        public virtual void StartTaskAsync()
        {

        }

        /// <summary>
        /// 数据回填,有时候次流程被分割，在此数据时刻处理的子任务是需要整体数据才能实现的
        /// </summary>
        /// <param name="kvCustomer"></param>
        public virtual void BackFillData(KaCondimentDto kvCustomer)
        {
        }
    }
    /// <summary>
    /// 表单填写
    /// </summary>
    public class KvVisitFillInItem : AbstractKvSelectionItem
    {
        /// <summary>
        /// May be null; the page callbacks use ?. and then refresh nothing.
        /// </summary>
        private ISelectionItemFeedback _feedback;
        /// <summary>
        /// 是否被协助
        /// </summary>
        public bool IsCooperated { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="kaCustomerId"></param>
        public KvVisitFillInItem(long kaCustomerId,ISelectionItemFeedback feedback ) : 
            base(kaCustomerId,Resource.VisitFillIn, PreferenceService.NotEmployee? "ICON_FILL_VISIT_FORBIDDEN" : "ICON_BEGIN_VISIT")
        {
            _feedback = feedback;
        }

        public override void BackFillData(KaCondimentDto kvCustomer)
        {
            base.BackFillData(kvCustomer);
            // Copied only here, so it stays false until BackFillData has run.
            IsCooperated = kvCustomer.IsConsociation;
        }

        public async override void OnClick()
        {
            // Non-employees get no navigation; the forbidden icon picked in the constructor is the
            // only visible sign.
            if (!PreferenceService.NotEmployee)
            {
                // The pushed page receives a callback that asks the feedback to refresh visits and
                // activities.
                await NavigationHelper.PushPageAsync(new VisitInfoWritePage(_customerId, () => { _feedback?.RefreshVisitAndActivities(); }));
            }
        }
    }

    /// <summary>
    /// 活动信息
    /// </summary>
    public class KvClientActiveItem : AbstractKvSelectionItem
    {
        private ISelectionItemFeedback _feedback;
        private string _customerName;
        private KaCustomerType _kaCustomerType;


        public KvClientActiveItem(KaCustomerType kaCustomerType,long kaCustomerId, string customerName, ISelectionItemFeedback feedback) : 
            base(kaCustomerId, Resource.ClientActive, PreferenceService.NotEmployee ? "ICON_FILL_ACTIVE_FORBIDDEN" : "ICON_CLIENT_ACTIVE")
        {
            _feedback = feedback; 
            _customerName = customerName;
            _kaCustomerType = kaCustomerType;
        }

        public async override void OnClick()
        {
            if (!PreferenceService.NotEmployee)
            {
                // Terminal customers open the terminal activity page with the KeyAccount type and
                // KA channel. Every other customer type opens the generic action page.
                if (_kaCustomerType == KaCustomerType.KaTerminal)
                {
                    await NavigationHelper.PushPageAsync(new FillinTerminalActivePage(_customerId, _customerName, MajorCustomerType.KeyAccount, ActiveChannelType.KA, () => { _feedback?.RefreshVisitAndActivities(); }));
                }
                else
                    await NavigationHelper.PushPageAsync(new ActionInfoWritePage(_customerId, _customerName, () => { _feedback?.RefreshVisitAndActivities(); }));
            }
        }
    }

    /// <summary>
    /// 拜访反馈
    /// </summary>
    public class KvVisitCheck : AbstractKvSelectionItem
    {
        private IKaService _kaService;
        private bool _hasUnReadReply;
        public Action<long> CustomerReplyReaded { get; set; }

        /// <summary>
        /// Read once from BadgeHelper.Current when the item is built.
        /// </summary>
        public override ImageSource CheckIconSource { get; } = BadgeHelper.Current.DefaultIcon;

        /// <summary>
        /// 构造方法
        /// </summary>
        public KvVisitCheck(long kaCustomerId,bool hasUnReadReply ) : base(kaCustomerId,Resource.VisitCheck, "ICON_VISIT_CHECK")
        {
            _kaService = this.GetService<IKaService>();

            _hasUnReadReply = hasUnReadReply;
            // The badge is shown only when the item is created with unread replies.
            ShowCheckMark = hasUnReadReply;
        }
        public async override void OnClick()
        {
            // ClearReadyAsync is async void and is not awaited, so the list page is pushed right
            // away while the clear runs.
            if (_hasUnReadReply)
            {
                ClearReadyAsync();
            }
            await NavigationHelper.PushPageAsync(new VisitOrActionListPage(_customerId));
        }

        /// <summary>
        /// Notifies the owner through CustomerReplyReaded and hides the mark before the server
        /// clear. A failed clear is swallowed, so the mark stays hidden anyway. _hasUnReadReply is
        /// never reset, so every later tap repeats the clear.
        /// </summary>
        private async void ClearReadyAsync()
        {
            try
            {
                CustomerReplyReaded?.Invoke(_customerId);
                ShowCheckMark = false;
                await this._kaService.ClearReplyWithCustomerIdAsync(_customerId);
            }
            catch (Exception)
            {
                // 忽略。用户体验不必要异常通知到客户端
            }
        }
    }

    /// <summary>
    /// 销售填写
    /// </summary>
    public class KvSalesFillIn : AbstractKvSelectionItem
    {
        private IKaService _kaService;
        private string _customerName;
        private KaCustomerType _customerType;

        /// <summary>
        /// The string is implicitly converted to an ImageSource.
        /// </summary>
        public override ImageSource CheckIconSource => "ICON_SIGIN";

        /// <summary>
        /// 构造方法
        /// </summary>
        public KvSalesFillIn(long kaCustomerId, KaCustomerType customerType) : 
            base(kaCustomerId,Resource.SalesFillIn,PreferenceService.NotEmployee ? "ICON_FILL_SALES_FORBIDDEN" : "ICON_SALES_FILLIN")
        {
            _kaService = this.GetService<IKaService>();
            _customerType = customerType;
        }
        public async override void OnClick()
        {
            if (!PreferenceService.NotEmployee)
            {
                // Only room-card-like and hotel customers open a page; any other type does nothing
                // on tap.
                if (_customerType.Equals(KaCustomerType.KaLikeRoomCard))
                {
                    // _customerName is set only by BackFillData and is null before it runs.
                    await NavigationHelper.PushPageAsync<FillinSalesStorePage>(new FillinSalesStorePage(_customerId, _customerName));
                }
                else if (_customerType.Equals(KaCustomerType.KaHotel))
                {
                    await NavigationHelper.PushPageAsync(new FillinHotelSalesVolumePage(_customerId, _customerName));
                }
            }
        }

        public override void BackFillData(KaCondimentDto kvCustomer)
        {
            _customerName = kvCustomer.Name;
        }

        /// <summary>
        /// 在填写销量界面填写了信息之后，会有个从下往上划像素，标记为已填写了
        /// </summary>
        public async override void StartTaskAsync()
        {
            try
            {
                // The mark shows whether the service reports sales as already filled. On an
                // exception the previous value stays, which is false at first.
                ShowCheckMark = await _kaService.GetHasFilledSalesInfoAsync(_customerId);
            }
            catch (Exception)
            {
                // 忽略，用户体验不必要异常通知到客户端
            }
        }
    }
    
    /// <summary>
    /// 当前拜访次数
    /// </summary>
    public class KvVisitTimesItem : AbstractKvSelectionItem
    {
        /// <summary>
        /// A backing field lets icon changes raise notification, unlike the base auto-property. The
        /// base gets null, so the icon starts empty.
        /// </summary>
        private ImageSource _iconSource;

        private SKPaint _visitTimesPaint;  // 绘制拜访次数的样式
        const int FontSize = 30;  // 绘制数据时的字体大小
        const int BMP_SIZE = 32;  // bitmap的大小。绘制时canvas的大小也是这个值

        /// <summary>
        /// 构造方法
        /// </summary>
        public KvVisitTimesItem(long kaCustomerId ): base(kaCustomerId,Resource.VisitTimes, null)
        {
            _visitTimesPaint = CreatePaint(SKColor.Parse("#FF9F00"), FontSize);
            // The subtitle shows "0" until BackFillData supplies VisitCount.
            SelectionText = "0";
        }

        public override ImageSource IconSource
        {
            get => _iconSource;
            set => SetProperty(ref _iconSource, value);
        }

        /// <summary>
        /// Tapping does nothing; this item only displays the count.
        /// </summary>
        public override void OnClick()
        {
        }

        public override void BackFillData(KaCondimentDto kvCustomer)
        {
            base.BackFillData(kvCustomer);
            // Overwrites the subtitle each time it is called.
            SelectionText = kvCustomer.VisitCount.ToString();
        }

        /// <summary>
        /// 使用SkiaSharp绘制拜访次数图标
        /// </summary>
        /// <param name="visitTimes"></param>
        private async void DrawVisiitTimeWithSk(int visitTimes)
        {
            string timesStr = visitTimes.ToString();

            var bytes = await Task.Run(() =>
            {
                using (SKBitmap bmp = new SKBitmap(BMP_SIZE, BMP_SIZE, SKColorType.Bgra8888, SKAlphaType.Premul))
                {
                    using (SKCanvas canvas = new SKCanvas(bmp))
                    {
                        canvas.DrawText(timesStr, BMP_SIZE, BMP_SIZE, _visitTimesPaint);
                        using (SKImage image = SKImage.FromBitmap(bmp))
                        {
                            using (SKData data = image.Encode(SKEncodedImageFormat.Png, 100))
                            {
                                return data.ToArray();
                            }
                        }
                    }
                }
            });
            IconSource = ImageSource.FromStream(() => new System.IO.MemoryStream(bytes));
        }

        /// <summary>
        /// TextSize is in canvas pixels and antialiasing smooths glyph edges.
        /// </summary>
        private static SKPaint CreatePaint(SKColor color, float fontSize)
        {
            return new SKPaint()
            {
                IsAntialias = true,
                Color = color,
                TextSize = fontSize
            };
        }
    }
}
