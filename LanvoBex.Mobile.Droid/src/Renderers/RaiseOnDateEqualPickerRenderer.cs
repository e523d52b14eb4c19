/*
 * Replaces the stock renderer for every DatePicker element and creates the date dialog itself, so
 * it controls how the chosen date is written back.
 */
using Android.App;
using Android.Content;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ApplicationInfo = Android.Content.PM.ApplicationInfo;
using AView = Android.Views.View;

[assembly: ExportRenderer(typeof(DatePicker), typeof(LanvoBex.Mobile.Droid.Renderers.RaiseOnDateEqualPickerRenderer))]
namespace LanvoBex.Mobile.Droid.Renderers
{
    /// <summary>
    /// Parameter equal case 에서도 시간 변경이 일어나 ViewModel에서 시간변경에 대한 활용이 가능합니다.
    /// </summary>
    public class RaiseOnDateEqualPickerRenderer : Xamarin.Forms.Platform.Android.DatePickerRenderer
    {
        public RaiseOnDateEqualPickerRenderer(Context context) : base(context)
        {
        }


        protected override DatePickerDialog CreateDatePickerDialog(int year, int month, int day)
        {
            var dateTime = this.Element;

            // The callback sets Date with SetValueFlags.RaiseOnEqual, so picking the date that is
            // already selected still raises a change. It then clears IsFocused through the
            // renderer-only key, so the picker reads as unfocused once a date is chosen.
            var pickerDialog = new DatePickerDialog(this.Context, (o, e) => {
                dateTime.SetValueCore(DatePicker.DateProperty, e.Date, SetValueFlags.RaiseOnEqual);
                ((IElementController)dateTime).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            }, year, month, day);

            return pickerDialog;
        }
    }
}
