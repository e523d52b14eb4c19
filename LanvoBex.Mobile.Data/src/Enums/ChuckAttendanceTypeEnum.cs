/*
 * Attendance types, each with its Chinese display text in a Description attribute; several aliases
 * share one value.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    public enum ChuckAttendanceTypeEnum
    {
        [Description("开会")]
        Meeting = 1,
        [Description("外场活动")]
        OutsideActivities = 2,
        [Description("休假")]
        TakeVacation=3,
        [Description("门店拜访")]
        Visit=4,
        // Names the attendance screens use.
        [Description("外场活动")]
        OutField = OutsideActivities,
        /// <summary>
        /// Three aliases of TakeVacation all equal 3, so a cast from 3 may print any of them.
        /// </summary>
        [Description("休假")]
        Vacation = TakeVacation,
        [Description("休假")]
        Vacationing = TakeVacation,
        [Description("休假")]
        Holidays = TakeVacation
    }
}
