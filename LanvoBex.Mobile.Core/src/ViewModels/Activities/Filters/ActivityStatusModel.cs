using System;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Activities;

namespace LanvoBex.Mobile.Core.ViewModels.Activities.Filters
{
    /// <summary>
    /// One check-status button of the activity filter; Status is an ActivityCheckStatusEnum value.
    /// Selecting it raises Selected, so the filter can clear the other statuses.
    /// </summary>
    public class ActivityStatusModel : FilterOptionViewModel<ActivityListQueryDto>
    {
        public int Status { get; }

        public event EventHandler Selected;

        public ActivityStatusModel(string text, int row, int column, int status) : base(text, row, column)
        {
            Status = status;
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
                _query.ActivityCheckStatus = (ActivityCheckStatusEnum)Status;
            else if (_query.ActivityCheckStatus == (ActivityCheckStatusEnum)Status)
                _query.ActivityCheckStatus = null;
        }

        public override void CheckSelect()
        {
            IsSelect = _query?.ActivityCheckStatus != null && (int)_query.ActivityCheckStatus == Status;
        }
    }
}
