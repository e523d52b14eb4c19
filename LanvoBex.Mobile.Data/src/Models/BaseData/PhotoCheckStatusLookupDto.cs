using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 照片检查执行状态选项
    /// </summary>
    public class PhotoCheckStatusLookupDto
    {
        public ActivityCheckStatusEnum photoCheckStatusEnum { get; set; }

        public string Name { get; set; }
    }
}
