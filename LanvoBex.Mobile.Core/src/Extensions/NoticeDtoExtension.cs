using LanvoBex.Mobile.Data.Models.System;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class NoticeDtoExtension
    {
        /// <summary>
        /// The notice with the blanks around its subject, summary and content removed (null stays
        /// null); the same object is returned.
        /// </summary>
        public static NoticeDto Trim(this NoticeDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            dto.Subject = dto.Subject?.Trim();
            dto.Summary = dto.Summary?.Trim();
            dto.Content = dto.Content?.Trim();
            return dto;
        }
    }
}
