using System;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Request.Activities;

namespace LanvoBex.Mobile.Core.ViewModels.Activities.Filters
{
    /// <summary>
    /// One product-line button of the activity filter. Selecting it raises Selected, so the filter
    /// can clear the other lines.
    /// </summary>
    public class ProductLineModel : FilterOptionViewModel<ActivityListQueryDto>
    {
        public long ProductLineId { get; }

        public event EventHandler Selected;

        public ProductLineModel(string text, int row, int column, long productLineId) : base(text, row, column)
        {
            ProductLineId = productLineId;
        }

        public override void UpdateSelectStates()
        {
            if (IsSelect)
                Selected?.Invoke(this, EventArgs.Empty);
        }

        public override void UpdateQuery()
        {
            if (_query == null) return;
            if (IsSelect)
                _query.ProdLineId = ProductLineId;
            else if (_query.ProdLineId == ProductLineId)
                _query.ProdLineId = 0;
        }

        public override void CheckSelect()
        {
            IsSelect = _query != null && _query.ProdLineId == ProductLineId;
        }
    }
}
