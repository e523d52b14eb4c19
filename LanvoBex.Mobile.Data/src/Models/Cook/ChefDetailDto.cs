using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Cook
{
    /// <summary>
    /// 厨师详情
    /// </summary>
    public class ChefDetailDto
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string ContactTel { get; set; }
        public DateTime? BirthDate { get; set; }
        public long OrgId { get; set; }
        public string OrgName { get; set; }
        public string Corporation { get; set; }
        public string Position { get; set; }
        public string PositionName { get; set; }
        public string Grade { get; set; }
        public string GradeName { get; set; }
        public string ChefProfile { get; set; }
        public string PersonalLike { get; set; }
        public string Remark { get; set; }
        public List<string> ChefCuisineTypes { get; set; }
        public List<string> ChefProductLines { get; set; }
        public List<string> ChefProductBrands { get; set; }
        public List<CommonPhotoDto> ChefPhotos { get; set; }
    }
}
