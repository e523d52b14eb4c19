/*
 * Two converters for CpPlanVisitType. One builds a coloured visit label and the other picks the
 * matching background drawable. Today, Tomorrow and AfterTomorrow each have their own label,
 * colour and background. Any other value gives an empty label and a null background.
 */
using Android.Text;
using Android.Text.Style;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;
using System;
using System.Globalization;

namespace LanvoBex.Mobile.Droid.Converter
{
    /// <summary>
    /// 定点颜色变化
    /// </summary>
    public class AndroidPlanVisitTextColorConverter : MvxValueConverter<Data.Enums.CpPlanVisitType>
    {
        protected override object Convert(Data.Enums.CpPlanVisitType value, Type targetType, object parameter, CultureInfo culture)
        {
            // A new builder is made on every call. For unlisted values it is returned with no
            // text.
            SpannableStringBuilder ssb = new SpannableStringBuilder();
            switch (value) 
            {
                case Data.Enums.CpPlanVisitType.Today:
                    ssb.Append("今天拜访");
                    // The span runs from 0 to 4, covering all four characters of the label. With
                    // exclusive-exclusive, text later inserted at either end is not coloured.
                    ssb.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.ParseColor("#E90019")), 0, 4, SpanTypes.ExclusiveExclusive);
                    break;
                case Data.Enums.CpPlanVisitType.Tomorrow:
                    ssb.Append("明天拜访");
                    ssb.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.ParseColor("#008DF9")), 0, 4, SpanTypes.ExclusiveExclusive);
                    break;
                case Data.Enums.CpPlanVisitType.AfterTomorrow:
                    ssb.Append("后天拜访");
                    ssb.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.ParseColor("#38B000")), 0, 4, SpanTypes.ExclusiveExclusive);
                    break;
                default:
                    break;
            }
            // Returned as spannable text so a TextView keeps the colour span.
            return ssb;
        }
    }

    /// <summary>
    /// 定点文字展示背景转换
    /// </summary>
    public class AndroidPlanVisitTextBgConverter : MvxValueConverter<Data.Enums.CpPlanVisitType>
    {
        /// <summary>
        /// The Drawable is loaded from the application context on every call, and unlisted values
        /// return null.
        /// </summary>
        protected override object Convert(Data.Enums.CpPlanVisitType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case Data.Enums.CpPlanVisitType.Today:
                    return ContextCompat.GetDrawable(Android.App.Application.Context, Core.Resource.Resource.Drawable.bk_cpvisittime_orange);
                case Data.Enums.CpPlanVisitType.Tomorrow:
                    return ContextCompat.GetDrawable(Android.App.Application.Context, Core.Resource.Resource.Drawable.bk_cpvisittime_blue);
                case Data.Enums.CpPlanVisitType.AfterTomorrow:
                    return ContextCompat.GetDrawable(Android.App.Application.Context, Core.Resource.Resource.Drawable.bk_cpvisittime_green);
                default:
                    return null;
            }
        }
    }
}
