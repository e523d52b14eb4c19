/*
 * Adds a bindable StatusBarColor property to a content page, backed by GetValue and SetValue so
 * bindings and styles can set it.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
	public class CustomStatusBarContentPage : ContentPage
	{
		public static readonly BindableProperty StatusBarColorProperty = BindableProperty.Create(nameof(StatusBarColor), typeof(Color), typeof(CustomStatusBarContentPage));

		public Color StatusBarColor
		{
			get { return (Color)GetValue(StatusBarColorProperty); }
			set { SetValue(StatusBarColorProperty, value); }
		}
	}
}
