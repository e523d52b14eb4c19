/*
 * Hands the inherited number-limit behavior a DecimalLength taken from
 * SystemParamHelper.CurrencyDecimalLength, re-read whenever the property is accessed.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Behaviors
{
	public class SystemLimitInputBehavior : NumberDecimalLengthLimitBehavior
	{
		/// <summary>
		/// 根据整体报价配置改变
		/// </summary>
		public override int DecimalLength => SystemParamHelper.CurrencyDecimalLength;

	}
}
