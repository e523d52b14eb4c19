/*
 * Business-line filter button plus a comparer that treats two models as equal when both their
 * Data.Id and IsSelected match.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.BaseData;


namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class BussinessFilterModel: FilterButtonModel<CustomerBusinessLineDto>
    {
		public BussinessFilterModel(string text, CustomerBusinessLineDto data)
			: base(text, data)
		{
		}
    }

	public class BussinessFilterCompare : IEqualityComparer<BussinessFilterModel>
	{
		public bool Equals(BussinessFilterModel x, BussinessFilterModel y)
		{
			return x?.Data.Id == y?.Data.Id && x?.IsSelected == y?.IsSelected;
		}

		public int GetHashCode(BussinessFilterModel obj)
		{
			// Adds 1 when selected, so equal Ids with different selection usually hash apart.
			return obj.Data.Id.GetHashCode() + (obj.IsSelected ? 1 : 0);
		}
	}
}
