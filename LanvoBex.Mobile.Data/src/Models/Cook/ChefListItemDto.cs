using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Cook
{
    /// <summary>
    /// 厨师列表项
    /// </summary>
    public class ChefListItemDto
    {
        public long Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 厨师等级 (the list colours its badge by it)
        /// </summary>
        public ChefGradeEnum? Grade { get; set; }

        public string GradeName { get; set; }

        public int? Age { get; set; }

        public string PositionName { get; set; }

        public string ContactTel { get; set; }

        public string OrgName { get; set; }

        public string Corporation { get; set; }

        /// <summary>
        /// 第一张照片
        /// </summary>
        public string FirstPhotoPath { get; set; }
    }
}
