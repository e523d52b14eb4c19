/*
 * One page with its code, name, identity, validity flag and audit data, plus the functions on that
 * page as PageFunctionDto items.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Menu
{
    public class PageDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Identity { get; set; }
        public string Remark { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// Functions has no initializer, so it stays null until it is assigned.
        /// </summary>
        public List<PageFunctionDto> Functions { get; set; }
        public long CreatorId { get; set; }
        public string CreatorName { get; set; }
        public DateTime CreationTime { get; set; }
        public long LastModifierId { get; set; }
        public string LastModifierName { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime LastModificationTime { get; set; }
    }
}
