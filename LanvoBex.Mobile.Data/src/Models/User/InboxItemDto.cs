/*
 * Describes one inbox message with its text, a typed category plus a separate display name, its
 * date, a read flag and the operator.
 */
namespace LanvoBex.Mobile.Data.Models.User
{
    using global::System;

    using LanvoBex.Mobile.Data.Enums;

    public class InboxItemDto
    {
        public string Content { get; set; }
        public string TypeName { get; set; }
        public InboxType Type { get; set; }
        public DateTime Date { get; set; }
        public bool IsRead { get; set; }
        public long Id { get; set; }
        public string Operator { get; set; }
    }
}
