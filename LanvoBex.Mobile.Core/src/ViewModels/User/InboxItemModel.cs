/*
 * Wraps one inbox message for display. The static factory copies a data transfer object into it
 * field by field, and only the read flag raises change notifications, so it is the only property
 * that can update bound views after creation.
 */
using System;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class InboxItemModel: NotificationObject
    {
        private bool _isRead;

        public string Content { get; set; }
        public string TypeName { get; set; }
        public InboxType Type { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// SetProperty updates the backing field and notifies bindings, so marking a message read
        /// refreshes its row in place.
        /// </summary>
        public bool IsRead { get => _isRead; set => SetProperty(ref _isRead, value); }
        public long Id { get; set; }
        public string Operator { get; set; }


        /// <summary>
        /// Used as the paging list's converter, mapping each fetched record to a new model with
        /// every field copied one to one.
        /// </summary>
        internal static InboxItemModel Apply(InboxItemDto dto) => new InboxItemModel
        {
            Content =dto.Content,
            IsRead = dto.IsRead,
            Id = dto.Id,
            Date = dto.Date,
            Operator = dto.Operator,
            Type  = dto.Type,
            TypeName = dto.TypeName
        };
    }
}
