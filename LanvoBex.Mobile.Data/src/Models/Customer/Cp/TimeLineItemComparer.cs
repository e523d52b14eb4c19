using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    /// <summary>
    /// Two timeline items are the same entry when action time, bill number, action name, employee
    /// and creator all match.
    /// </summary>
    public class TimeLineItemComparer : IEqualityComparer<TimeLineItemDto>
    {
        public bool Equals(TimeLineItemDto x, TimeLineItemDto y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.ActionTime == y.ActionTime
                   && x.BillNumber == y.BillNumber
                   && x.ActionName == y.ActionName
                   && x.EmployeeId == y.EmployeeId
                   && x.CreateUserId == y.CreateUserId;
        }

        public int GetHashCode(TimeLineItemDto obj)
        {
            return HashCode.Combine(obj.ActionTime, obj.BillNumber, obj.ActionName, obj.EmployeeId, obj.CreateUserId);
        }
    }
}
