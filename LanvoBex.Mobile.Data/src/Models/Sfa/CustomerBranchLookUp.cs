namespace LanvoBex.Mobile.Data.Models.Sfa
{
    /// <summary>
    /// 门店及其户头
    /// </summary>
    public class CustomerBranchLookUp
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public long BranchId { get; set; }

        public string BranchName { get; set; }

        public bool IsValid { get; set; }
    }
}
