using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.VisitPlan
{
	/// <summary>
	/// Visit-plan query. VisitDayBegin is not nullable and defaults to DateTime.MinValue when
	/// unset.
	/// </summary>
	public class VisitPlanCondition
	{
		/// <summary>
		/// 员工Ids
		/// </summary>
		public List<long> EmployeeIds { get; set; }

		/// <summary>
		/// 计划拜访日期开始
		/// </summary>
		public DateTime VisitDayBegin { get; set; }
	}
}
