using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Kv.OriginalResult;

namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    /// <summary>
    /// One group of the sales volume form: a title, a remark and the fields of the group.
    /// </summary>
    public class SalesInfoFieldGroup
    {
        public string InfoGroupTitle { get; set; }

        public string InfoGroupRemark { get; set; }

        public List<SaleInfoField> Fields { get; set; }
    }
}
