using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// KA客户的拜访/行动记录：服务端一条记录同时带拜访与行动内容及各自的回复，
    /// 拆分后由 Content、DetailType、Replys 表示其中一种
    /// </summary>
    public class VisitOrActionResult : INotifyPropertyChanged, ITerminalActiveInformation
    {
        private bool _isShowReplyEdit;

        public long Id { get; set; }
        public CustomerVisitType DetailType { get; set; }
        public string Content { get; set; }
        public string VisitDescribe { get; set; }
        public string ActivityDescribe { get; set; }
        public DateTime CreateDate { get; set; }
        public long CreateUserId { get; set; }
        public string WriterName { get; set; }
        public List<VisitOrActivePhoto> Photos { get; set; }
        public ObservableCollection<VisitOrActiveReply> Replys { get; set; }
        public ObservableCollection<VisitOrActiveReply> KACustVisitReplys { get; set; }
        public ObservableCollection<VisitOrActiveReply> KACustActivityReplys { get; set; }

        /// <summary>
        /// 是否显示回复输入
        /// </summary>
        public bool IsShowReplyEdit
        {
            get => _isShowReplyEdit;
            set
            {
                _isShowReplyEdit = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShowReplyEdit)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // The activity fields that the visit activity screen reads from a KA customer's record.
        public bool IsWirteSaleData { get; set; }
        public double? Oil { get; set; }
        public double? Rice { get; set; }
        public double? DailyChemicals { get; set; }
        public double? Sauce { get; set; }
        public double? Cost { get; set; }
        public long? ActiveTypeConfigId { get; set; }
        public string SigninKey { get; set; }
        public List<VisitOrActivePhoto> ActivePhotos => Photos;
        public string ActiveContent => ActivityDescribe;

        // The visit fields of the record, which the KA visit form fills back.
        public bool IsKeyman { get; set; }
        public string RespondentName { get; set; }
        public string RespondentRole { get; set; }
        public string InfoChannel { get; set; }
        public DateTime? NextVisitTime { get; set; }
        public DateTime? CooperationTime { get; set; }

        // Display text of a visit row: "name | role | 关键拜访", and the activity's first photo.
        public string JobDivider => string.IsNullOrEmpty(RespondentRole) ? string.Empty : " | ";
        public string CruxDivider => IsKeyman ? " | " : string.Empty;
        public string IsCurxStr => IsKeyman ? "关键拜访" : string.Empty;
        public VisitOrActivePhoto FirstPhoto => Photos != null && Photos.Count > 0 ? Photos[0] : null;
    }
}
