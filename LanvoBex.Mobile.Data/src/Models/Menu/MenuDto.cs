/*
 * One menu item with its identity, page link, type, order, grant flag and audit data. The tree
 * shape comes from PId and MenuViewDto.Children, not from this class.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Menu
{
    public class MenuDto
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Identity { get; set; }
        public long PageId { get; set; }
        public string Icon { get; set; }
        public int Type { get; set; }
        public bool IsValid { get; set; }
        public int Order { get; set; }
        public long PId { get; set; }
        public bool IsGranted { get; set; }

        /// <summary>
        /// PageView embeds the linked page's view next to the scalar PageId, so the two can be
        /// present together.
        /// </summary>
        public PageViewDto PageView { get; set; }
        public long CreatorId { get; set; }
        public string CreatorName { get; set; }
        public DateTime CreationTime { get; set; }
        public long LastModifierId { get; set; }
        public string LastModifierName { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime LastModificationTime { get; set; }
    }
}
