/*
 * Defines the row items of a visit and activity list, each reporting its kind through ItemType:
 * customer headers, an expandable summary, visit and activity headers, replies and dividers. A
 * customer header points to its SummaryVisitActiveInfo, which holds the visit and activity
 * headers; each of those holds its Replies. Replies and photos keep a reference back to their
 * parent header. The client, customer-pool and subsidiary headers rebuild a start~end text
 * whenever either time is set, while KaCustomerHeader has no visit times. The summary item is the
 * one type here built on NotificationObject.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Models.VisitActive
{
    /// <summary>
    /// 标题项目持久类
    /// </summary>
    public abstract class CustomerHeader : IVisitActiveItem
    {
        /// <inheritdoc/>
        public abstract VisitActiveItemType ItemType { get; }

        /// <summary>
        /// 受访者姓名
        /// </summary>
        private string _interviewee;
        /// <summary>
        /// Setting null or empty stores "--"; whitespace-only text is stored unchanged.
        /// </summary>
        public string Intivewee 
        {

            // Returns the raw field, so before the first set this is null rather than "--".
            get => _interviewee;
            set => _interviewee = string.IsNullOrEmpty(value) ? "--" : value;
        }

        /// <summary>
        /// 受访者职位
        /// </summary>
        private string _intervieweeJob;
        /// <summary>
        /// Same rule as Intivewee: null or empty becomes "--", and it is null before any set.
        /// </summary>
        public string IntiveweeJob 
        {
            get => _intervieweeJob;
            set => _intervieweeJob = string.IsNullOrEmpty(value) ? "--" : value;
        }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 拜访人姓名
        /// </summary>
        public string VisitorName { get; set; }

        /// <summary>
        /// 是否为关键人（真：关键人，假：一般人）
        /// </summary>
        public bool IsCrux { get; set; }

        /// <summary>
        /// 客户代码
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 拜访日期
        /// </summary>
        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// 关键人字样
        /// </summary>
        public string CruxTypeStr => this.IsCrux ? "关键人" : "非关键人";

        /// <summary>
        /// 拜访或活动汇总信息项
        /// </summary>
        public SummaryVisitActiveInfo SummaryVisitActiveInfo { get; set; }
    }

    /// <summary>
    /// 临时客户属性标头
    /// </summary>
    public class ClientCustomerHeader : CustomerHeader
    {
        /// <summary>
        /// 拜访开始时间
        /// </summary>
        private DateTime? _visitStartTime;
        /// <summary>
        /// Each set of either time reruns Setup, so VisitSustain reflects whichever time was set
        /// last, in either order.
        /// </summary>
        public DateTime? VisitStartTime
        {
            get => _visitStartTime;
            set
            {
                // The field is stored before Setup runs, so Setup reads the new value through the
                // property.
                _visitStartTime = value;
                Setup();
            }
        }

        /// <summary>
        /// 拜访结束时间
        /// </summary>
        private DateTime? _visitEndTime;
        /// <summary>
        /// Setting only the end time before any start time leaves VisitSustain unset until a start
        /// arrives.
        /// </summary>
        public DateTime? VisitEndTime
        {
            get => _visitEndTime;
            set
            {
                _visitEndTime = value;
                Setup();
            }
        }

        /// <summary>
        /// 设置时间性质
        /// </summary>
        private void Setup()
        {
            // With no start time VisitSustain is left as it was, so it stays null until a start is
            // set, and clearing the start later keeps the old text.
            if (VisitStartTime != null)
            {
                // A null or DateTime.MinValue end shows as "--"; otherwise only hours and minutes
                // are shown, so an end on a later day shows no date.
                var endTime = VisitEndTime == null || VisitEndTime == DateTime.MinValue ? "--" : VisitEndTime?.ToString("HH:mm");
                // A start at 09:30 and an end at 11:05 give the start's date, then "09:30 ~
                // 11:05"; with no end the text ends in "~ --". The "/" in the pattern becomes the
                // current culture's date separator.
                VisitSustain = string.Format("{0:yyyy/MM/dd HH:mm} ~ {1}", VisitStartTime.Value, endTime);
            }
        }

        /// <inheritdoc/>
        public override VisitActiveItemType ItemType => VisitActiveItemType.ClientCustomerHeader;

        /// <summary>
        /// 时间性质
        /// </summary>
        public string VisitSustain { get; private set; }

        /// <summary>
        /// 拜访花费时间（分钟）
        /// </summary>
        public double? VisitTimeSpanMinutes { get; set; }
    }

    /// <summary>
    /// 客户池属性标头
    /// </summary>
    public class CustPoolHeader : CustomerHeader
    {
        /// <summary>
        /// 拜访开始时间
        /// </summary>
        private DateTime? _visitStartTime;
        /// <summary>
        /// Same behaviour as ClientCustomerHeader.VisitStartTime: each set rebuilds VisitSustain.
        /// </summary>
        public DateTime? VisitStartTime
        {
            get => _visitStartTime;
            set
            {
                _visitStartTime = value;
                Setup();
            }
        }

        /// <summary>
        /// 拜访结束时间
        /// </summary>
        private DateTime? _visitEndTime;
        public DateTime? VisitEndTime
        {
            get => _visitEndTime;
            set
            {
                _visitEndTime = value;
                Setup();
            }
        }

        /// <summary>
        /// Matches the Setup in ClientCustomerHeader and SubsidiaryCustomerHeader line for line; a
        /// change to the text format has to be made in all three to keep them alike.
        /// </summary>
        private void Setup()
        {
            if (VisitStartTime != null)
            {
                // A null or DateTime.MinValue end shows as "--", and a present end shows only as
                // HH:mm.
                var endTime = VisitEndTime == null || VisitEndTime == DateTime.MinValue ? "--" : VisitEndTime?.ToString("HH:mm");
                VisitSustain = string.Format("{0:yyyy/MM/dd HH:mm} ~ {1}", VisitStartTime.Value, endTime);
            }
        }

        /// <inheritdoc/>
        public override VisitActiveItemType ItemType => VisitActiveItemType.CustPool;

        /// <summary>
        /// 时间性质
        /// </summary>
        public string VisitSustain { get; private set; }

        /// <summary>
        /// 拜访花费时间（分钟）
        /// </summary>
        public double? VisitTimeSpanMinutes { get; set; }
    }

    /// <summary>
    /// KA属性标头
    /// </summary>
    public class KaCustomerHeader : CustomerHeader
    {
        /// <inheritdoc/>
        public override VisitActiveItemType ItemType => VisitActiveItemType.KaCustomerHeader;
    }

    /// <summary>
    /// 子经销商属性标头
    /// </summary>
    public class SubsidiaryCustomerHeader : CustomerHeader
    {
        /// <summary>
        /// 拜访开始时间
        /// </summary>
        private DateTime? _visitStartTime;
        /// <summary>
        /// Each set reruns Setup, as in the other two timed header types.
        /// </summary>
        public DateTime? VisitStartTime
        {
            get => _visitStartTime;
            set
            {
                _visitStartTime = value;
                Setup();
            }
        }

        /// <summary>
        /// 拜访结束时间
        /// </summary>
        private DateTime? _visitEndTime;
        public DateTime? VisitEndTime
        {
            get => _visitEndTime;
            set
            {
                _visitEndTime = value;
                Setup();
            }
        }

        /// <summary>
        /// No start time means VisitSustain is not touched; the format is the same as
        /// ClientCustomerHeader's.
        /// </summary>
        private void Setup()
        {
            if (VisitStartTime != null)
            {
                var endTime = VisitEndTime == null || VisitEndTime == DateTime.MinValue ? "--" : VisitEndTime?.ToString("HH:mm");
                VisitSustain = string.Format("{0:yyyy/MM/dd HH:mm} ~ {1}", VisitStartTime.Value, endTime);
            }
        }

        /// <inheritdoc/>
        public override VisitActiveItemType ItemType => VisitActiveItemType.SubsidiaryCustomerHeader;

        /// <summary>
        /// 时间性质
        /// </summary>
        public string VisitSustain { get; private set; }

        /// <summary>
        /// 拜访花费时间（分钟）
        /// </summary>
        public double? VisitTimeSpanMinutes { get; set; }

    }

    /// <summary>
    /// 拜访或活动汇总信息
    /// </summary>
    public class SummaryVisitActiveInfo : NotificationObject, IVisitActiveItem
    {
        /// <inheritdoc/>
        public VisitActiveItemType ItemType => VisitActiveItemType.SummaryItem;

        /// <summary>
        /// 是否正在展开
        /// </summary>
        private bool _isExpanding;
        /// <summary>
        /// Goes through SetProperty like IsExpanded, while the counts and header lists are plain
        /// properties. The computed Show flags compare nullable counts, and a null count is never
        /// greater than 0, so ShowReplyBox is false unless both reply counts are set and positive.
        /// </summary>
        public bool IsExpanding
        {
            get => _isExpanding;
            set => SetProperty(ref _isExpanding, value);
        }

        /// <summary>
        /// 活动回复数量
        /// </summary>
        public int? TotalActiveReplyCount { get; set; }

        /// <summary>
        /// 拜访回复数量
        /// </summary>
        public int? TotalVisitReplyCount { get; set; }

        /// <summary>
        /// 活动图片数量
        /// </summary>
        public int? TotalActivePhotoCount { get; set; }

        /// <summary>
        /// 活动标头内容
        /// </summary>
        public IEnumerable<ActiveHeader> ActiveHeader { get; set; }

        /// <summary>
        /// 拜访标头内容
        /// </summary>
        public IEnumerable<VisitHeader> VisitHeader { get; set; }

        /// <summary>
        /// 活动或拜访识别码
        /// </summary>
        public long VisitActiveId { get; set; }

        /// <summary>
        /// 是否显示活动与拜访回复框
        /// </summary>
        public bool ShowReplyBox => TotalVisitReplyCount > 0 && TotalActiveReplyCount > 0;

        /// <summary>
        /// 是否显示活动图片框
        /// </summary>
        public bool ShowPhotoBox => TotalActiveReplyCount > 0 && TotalActivePhotoCount > 0;

        /// <summary>
        /// 展开按钮是否可使用
        /// </summary>
        public bool IsExpandButtonVisible => TotalVisitReplyCount > 0
                                            || TotalActiveReplyCount > 0
                                            || TotalActivePhotoCount > 0;

        /// <summary>
        /// 客户识别码
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 拜访日期
        /// </summary>
        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// 是否已展开
        /// </summary>
        private bool _isExpanded;
        /// <summary>
        /// Tells whether this summary's visit and activity rows are currently in the list.
        /// VisitActiveCollection's expand and close methods set it, and AddHeaderItems reads it to
        /// insert the child rows again when rebuilding the list.
        /// </summary>
        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }
    }

    /// <summary>
    /// 拜访标头持久类
    /// </summary>
    public class VisitHeader : IVisitOrActiveHeader
    {
        /// <inheritdoc/>
        public VisitActiveItemType ItemType => VisitActiveItemType.VisitHeaderItem;

        /// <summary>
        /// 拜访标题
        /// </summary>
        public string VisitName { get; set; }

        /// <summary>
        /// 拜访内容
        /// </summary>
        public string VisitContent { get; set; }

        /// <summary>
        /// 拜访日期
        /// </summary>
        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// 拜访识别码
        /// </summary>
        public long VisitId { get; set; }

        /// <inheritdoc/>
        public long Id => VisitId;

        /// <inheritdoc/>
        public string Name => VisitName;

        /// <summary>
        /// 回复内容
        /// </summary>
        public List<Reply> Replies { get; set; }

        /// <summary>
        /// 更新者用户识别码
        /// </summary>
        public long UserId { get; set; }
    }

    /// <summary>
    /// 回复内容持久类
    /// </summary>
    public class Reply : IVisitActiveItem
    {
        /// <summary>
        /// 回复内容构造函式
        /// </summary>
        /// <param name="parent">父辈回复</param>
        public Reply(IVisitOrActiveHeader parent)
        {
            // Parent is set only here and cannot change later; the header's Replies list is filled
            // separately, for example by VisitActiveCollection.InsertReply.
            Parent = parent;
        }

        /// <summary>
        /// 父辈回复
        /// </summary>
        public IVisitOrActiveHeader Parent { get; }

        /// <inheritdoc/>
        public VisitActiveItemType ItemType => VisitActiveItemType.ReplyItem;

        /// <summary>
        /// 回复名称
        /// </summary>
        public string ReplyName { get; set; }

        /// <summary>
        /// 回复给
        /// </summary>
        public string ReplyToName { get; set; }

        /// <summary>
        /// 回复人
        /// </summary>
        public long ReplyFromUserId { get; set; }

        /// <summary>
        /// 回复给
        /// </summary>
        public long ReplyToUserId { get; set; }

        /// <summary>
        /// 回复内容
        /// </summary>
        public string ReplyContent { get; set; }

        /// <summary>
        /// 拜访或活动识别码
        /// </summary>
        public long VisitOrActiveId { get; set; }

        /// <summary>
        /// 主键
        /// </summary>
        public long ReplyId { get; set; }
    }

    /// <summary>
    /// 活动标头持久类
    /// </summary>
    public class ActiveHeader : IVisitOrActiveHeader
    {
        /// <inheritdoc/>
        public VisitActiveItemType ItemType => VisitActiveItemType.ActiveHeaderItem;

        /// <summary>
        /// 活动标题
        /// </summary>
        public string ActiveName { get; set; }

        /// <summary>
        /// 活动内容
        /// </summary>
        public string ActiveContent { get; set; }

        /// <summary>
        /// 图片或档案规格
        /// </summary>
        public List<ActiveItemPhoto> Photos { get; set; }

        /// <summary>
        /// 活动日期
        /// </summary>
        public DateTime? ActiveDate { get; set; }

        /// <summary>
        /// 回复内容
        /// </summary>
        public List<Reply> Replies { get; set; }

        /// <summary>
        /// 活动识别码
        /// </summary>
        public long ActiveId { get; set; }

        /// <inheritdoc/>
        public long Id => ActiveId;

        /// <inheritdoc/>
        public string Name => ActiveName;

        /// <summary>
        /// 更新者用户识别码
        /// </summary>
        public long UserId { get; set; }
    }

    /// <summary>
    /// 分隔项目
    /// </summary>
    public class DividerItem : IVisitActiveItem
    {
        /// <inheritdoc/>
        public VisitActiveItemType ItemType => VisitActiveItemType.DividerItem;
    }

    /// <summary>
    /// 显示活动内容的图档项目
    /// </summary>
    public class ActiveItemPhoto
    {
        /// <summary>
        /// 显示活动内容的图档项目
        /// </summary>
        /// <param name="parent">父辈活动标头</param>
        public ActiveItemPhoto(ActiveHeader parent)
        {
            // Parent is fixed at construction, while PhotoIndex and PhotoPath are set afterwards
            // through their setters.
            Parent = parent;
        }

        /// <summary>
        /// 父辈活动
        /// </summary>
        public ActiveHeader Parent { get; }

        /// <summary>
        /// 项目序位
        /// </summary>
        public int PhotoIndex { get; set; }

        /// <summary>
        /// 图档路径
        /// </summary>
        public string PhotoPath { get; set; }
    }
}
