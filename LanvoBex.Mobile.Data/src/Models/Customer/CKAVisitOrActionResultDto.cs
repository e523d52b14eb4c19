/*
 * Carries one customer visit or activity record as received in JSON, plus read-only display values
 * computed from its fields on every read. Photos is filled from the JSON key MobileVisitPhotos,
 * while ActivePhotos prefers VisitPhotos and falls back to Photos. Content, VisitType and Replys
 * are skipped by JSON and exist only on the client. IsShowReplyEdit is the one property that
 * raises PropertyChanged, so a bound view refreshes for it alone; the computed strings do not
 * notify when their source fields change.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using System.Linq;
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Settable properties are filled by deserialization; the expression-bodied ones hold no state
    /// and are recomputed each time they are read.
    /// </summary>
    public class CKAVisitOrActionResultDto : INotifyPropertyChanged, ITerminalActiveInformation
    {
        /// <summary>
        /// Backing field for IsShowReplyEdit; starts false.
        /// </summary>
        private bool _isShowReplyEdit;

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustCode { get; set; }

        /// <summary>
        /// 客户渠道类型Id
        /// </summary>
        public string CustTypeId { get; set; }

        /// <summary>
        /// 客户渠道类型名称
        /// </summary>
        public string CustTypeName { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime? VisitTime { get; set; }

        /// <summary>
        /// 操作业代Id
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 操作业代编码
        /// </summary>
        public string EmpCode { get; set; }

        /// <summary>
        /// 操作业代名称
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 组织Id
        /// </summary>
        public long OrgId { get; set; }

        /// <summary>
        /// Name for the organization held in OrgId; nothing here checks that the two match.
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 拜访描述
        /// </summary>
        public string VisitDescribe { get; set; }

        /// <summary>
        /// 活动描述
        /// </summary>
        public string ActivityDescribe { get; set; }

        /// <summary>
        /// 拜访回复数量
        /// </summary>
        public int VisitReplyCount { get; set; }

        /// <summary>
        /// 活动回复数量
        /// </summary>
        public int ActivityReplyCount { get; set; }

        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime? NextVisitTime { get; set; }

        /// <summary>
        /// 被拜访人姓名
        /// </summary>
        public string RespondentName { get; set; }

        /// <summary>
        /// 被拜访人角色
        /// </summary>
        public string RespondentRole { get; set; }

        /// <summary>
        /// 是否关键人
        /// </summary>
        public bool IsCrux { get; set; }

        /// <summary>
        /// 拜访照片
        /// </summary>
        [JsonProperty("MobileVisitPhotos")]
        public List<LanvoBex.Mobile.Data.Models.Customer.Visit.VisitOrActivePhoto> Photos { get; set; }

        /// <summary>
        /// 拜访回复
        /// </summary>
        public ObservableCollection<VisitOrActiveReply> MobileVisitReplys { get; set; }

        /// <summary>
        /// 活动回复
        /// </summary>
        public ObservableCollection<VisitOrActiveReply> MobileActivityReplys { get; set; }
        /// <summary>
        /// 活动照片
        /// </summary>
        public List<LanvoBex.Mobile.Data.Models.Customer.Visit.VisitOrActivePhoto> VisitPhotos { get; set; }


        /// <summary>
        /// 有效性
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public long ModifyUserId { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyUserName { get; set; }

        /// <summary>
        /// Falls back to CreateUserName when ModifyUserName is null or empty, e.g. ModifyUserName
        /// "" and CreateUserName "X" give "X"; a whitespace-only ModifyUserName still wins.
        /// </summary>
        public string CreateOrModifyUserName => !string.IsNullOrEmpty(ModifyUserName) ? ModifyUserName : CreateUserName;
        /// <summary>
        /// Id值
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 回复内容
        /// </summary>
        [JsonIgnore]
        public string Content { get; set; }

        /// <summary>
        /// 拜访类型
        /// </summary>
        [JsonIgnore]
        public CustomerVisitType VisitType { get; set; }

        /// <summary>
        /// 投诉单回复
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<VisitOrActiveReply> Replys { get; set; }

        /// <summary>
        /// Gives a separator only when RespondentRole is non-empty, so a view can place it between
        /// name and role without a stray bar.
        /// </summary>
        public string JobDivider => !string.IsNullOrEmpty(RespondentRole) ? " | " : "";

        /// <summary>
        /// Always the same separator, whatever IsCrux holds.
        /// </summary>
        public string CruxDivider => " | ";

        /// <summary>
        /// Chinese label chosen by IsCrux: key person when true, not key person when false.
        /// </summary>
        public string IsCurxStr => IsCrux ? "关键人" : "非关键人";

        /// <summary>
        /// URL of the first Photos entry, or null when Photos is null or empty; unlike ActivePhotos
        /// it never looks at VisitPhotos.
        /// </summary>
        public string FirstPhoto => (Photos == null || Photos.Count <= 0) ? null : Photos[0].PhotoPathUrl;

        public bool IsShowReplyEdit
        {
            get => _isShowReplyEdit;
            set
            {
                _isShowReplyEdit = value;
                // Fires on every set, even when the value is unchanged; the property name is a
                // literal string and must be edited if the property is renamed.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsShowReplyEdit"));
            }
        }

        /// <summary>
        /// 是否有购进记录
        /// </summary>
        public bool IsWirteSaleData { get; set; }

        /// <summary>
        /// This and the next four amounts are nullable, so null means no figure was given, which is
        /// not the same as 0.
        /// </summary>
        public double? Oil { get; set; }

        public double? Rice { get; set; }

        public double? DailyChemicals { get; set; }

        public double? Sauce { get; set; }

        public double? Cost { get; set; }
        /// <summary>
        /// (商超)活动类型id
        /// </summary>
        public long? ActiveTypeConfigId { get; set; }

        /// <summary>
        /// Returns VisitPhotos when it holds at least one item, otherwise Photos, which may be
        /// null; the list itself is returned, not a copy, so edits through it change the source.
        /// </summary>
        public List<LanvoBex.Mobile.Data.Models.Customer.Visit.VisitOrActivePhoto> ActivePhotos => VisitPhotos != null && VisitPhotos.Any() ? VisitPhotos : Photos;

        /// <summary>
        /// Alias that always reads the current ActivityDescribe.
        /// </summary>
        public string ActiveContent => ActivityDescribe;

        public string SigninKey { get; }
        /// <summary>
        /// 投诉回复内容
        /// </summary>
        public string ComplaintContent { get; set; }
        /// <summary>
        /// 是否有投诉
        /// </summary>
        public bool? HasComplaint { get; set; }

        /// <summary>
        /// Only the IsShowReplyEdit setter raises this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
