namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 区域（带级别）
    /// </summary>
    public class RegionLevelDto
    {
        public long Id { get; set; }

        public int Level { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public string FullPath { get; set; }
    
        public long ParentId { get; set; }
    }
}
