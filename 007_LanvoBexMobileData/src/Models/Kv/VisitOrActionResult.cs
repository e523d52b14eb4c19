using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// KA客户的拜访/行动记录：服务端一条记录同时带拜访与行动内容及各自的回复，
    /// 拆分后由 Content、DetailType、Replys 表示其中一种
    /// </summary>
    public class VisitOrActionResult : INotifyPropertyChanged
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
    }
}
