/*
 * Shapes a customer visit or activity record whose JSON field names are remapped onto local
 * property names. Display helpers derive separators, a key-person label and the first photo URL.
 * Replies sit in ObservableCollections, and VisitOrActivePhoto and VisitOrActiveReply each hold
 * one photo or reply. The record and each reply raise PropertyChanged only for IsShowReplyEdit.
 */
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.Customer.Visit
{
    public class SubsidiaryCustomerVisitOrActiveResultDto : INotifyPropertyChanged
    {
        public long CustId { get; set; }

        public string CustCode { get; set; }
        /// <summary>
        /// CustTypeId is a string here, unlike the long ids around it.
        /// </summary>
        public string CustTypeId { get; set; }
        public string CustTypeName { get; set; }

        public string CustName { get; set; }

        public DateTime? VisitTime { get; set; }

        public long EmpId { get; set; }

        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public long OrgId { get; set; }
        public string OrgName { get; set; }

        public string VisitDescribe { get; set; }

        public string ActivityDescribe { get; set; }

        public int VisitReplyCount { get; set; }
        public int ActivityReplyCount { get; set; }

        public DateTime? NextVisitTime { get; set; }
        public string RespondentName { get; set; }
        public string RespondentRole { get; set; }
        public bool IsCrux { get; set; }

        /// <summary>
        /// Read from the JSON field SubsidiaryVisitPhotos. FirstPhoto takes PhotoPathUrl at index 0
        /// and gives null when the list is null or empty.
        /// </summary>
        [JsonProperty("SubsidiaryVisitPhotos")]
        public List<VisitOrActivePhoto> Photos { get; set; }

        /// <summary>
        /// Visit and activity replies arrive under SubsidiaryVisitReplys and
        /// SubsidiaryActivityReplys. As ObservableCollections, they raise CollectionChanged when a
        /// reply is added or removed.
        /// </summary>
        [JsonProperty("SubsidiaryVisitReplys")]
        public ObservableCollection<VisitOrActiveReply> MobileVisitReplys { get; set; }
        [JsonProperty("SubsidiaryActivityReplys")]
        public ObservableCollection<VisitOrActiveReply> MobileActivityReplys { get; set; }

        public bool IsValid { get; set; }

        public long CreateUserId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        public long ModifyUserId { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }


        /// <summary>
        /// Shows the modifier when ModifyUserName is non-empty and the creator otherwise. For
        /// example, ModifyUserName null and CreateUserName "X" give "X".
        /// </summary>
        public string CreateOrModifyUserName
        {
            get
            {
                return string.IsNullOrEmpty(ModifyUserName) ? CreateUserName : ModifyUserName;
            }
        }


        public long Id { get; set; }

        /// <summary>
        /// Content, VisitType and Replys are skipped by Json.NET in both directions, so they are
        /// never read from or written to JSON and must be set in code.
        /// </summary>
        [JsonIgnore]
        public string Content { get; set; }

        [JsonIgnore]
        public CustomerVisitType VisitType { get; set; }

        [JsonIgnore]
        public ObservableCollection<VisitOrActiveReply> Replys { get; set; }


        /// <summary>
        /// 职位分割线 
        /// </summary>
        /// <returns></returns>
        public string JobDivider => !string.IsNullOrEmpty(RespondentRole) ? " | " : "";

        /// <summary>
        /// 关键人分割线
        /// </summary>
        /// <returns></returns>
        public string CruxDivider => " | ";

        /// <summary>
        /// 文字关键人
        /// </summary>
        /// <returns></returns>
        public string IsCurxStr => IsCrux ? "关键人" : "非关键人";

        /// <summary>
        /// 照片
        /// </summary>
        public string FirstPhoto => Photos != null && Photos.Count > 0 ? Photos[0].PhotoPathUrl : null;

        private bool _isShowReplyEdit;

        public bool IsShowReplyEdit
        {
            get => _isShowReplyEdit;
            // Raises PropertyChanged on every set, even when the value is unchanged. No other
            // property here notifies, so changes to them do not refresh bindings.
            set
            {
                _isShowReplyEdit = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShowReplyEdit)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class VisitOrActivePhoto
    {
        public long Id { get; set; }
        public long VisitId { get; set; }

        public string PhotoPath { get; set; }

        /// <summary>
        /// 照片路径
        /// </summary>
        public string PhotoPathUrl { get; set; }

        public string Remark { get; set; }

    }
    public class VisitOrActiveReply : INotifyPropertyChanged
    {
        /// <summary>
        /// Json.NET maps the JSON fields CreateUserName/CreateUserId onto ReplyFrom/ReplyFromUserId
        /// and ToUserName/ToUserId onto ReplyTo/ReplyToUserId, so the wire names differ from the
        /// property names.
        /// </summary>
        [JsonProperty(PropertyName = "CreateUserName")]
        public string ReplyFrom { get; set; }
        [JsonProperty(PropertyName = "CreateUserId")]
        public long ReplyFromUserId { get; set; }
        [JsonProperty(PropertyName = "ToUserName")]
        public string ReplyTo { get; set; }
        [JsonProperty(PropertyName = "ToUserId")]
        public long ReplyToUserId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [JsonProperty(PropertyName = "Content")]
        public string ReplyContent { get; set; }

        public long Id { get; set; }

        /// <summary>
        /// 关联的访问Id或者活动Id
        /// </summary>
        [JsonProperty(PropertyName = "VisitId")]
        public long DetailId { get; set; }

        /// <summary>
        /// Reads the JSON field VisitType as a CustomerVisitType paired with DetailId, unlike the
        /// record class, where VisitType is ignored by JSON.
        /// </summary>
        [JsonProperty(PropertyName = "VisitType")]
        public CustomerVisitType DetailType { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        private bool _isShowReplyEdit;

        public bool IsShowReplyEdit
        {
            get => _isShowReplyEdit;
            set
            {
                // Notifies on every assignment, like the record's IsShowReplyEdit, and is the only
                // notifying property of a reply.
                _isShowReplyEdit = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShowReplyEdit)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
