/*
 * Builds the item template for product-line tags: a small bordered Frame wrapping a Label bound to
 * ExtProdlineName. Data triggers on ProdlineLable recolor the frame border and label text when the
 * value is "2" or "3", and CreateLableTrigger builds each of those triggers.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Extensions;
using MvvmCross.Forms.Presenters.Attributes;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomerClientView : ContentView
	{

		private static DataTemplate CreateProdlineTagTemplate()
		{
			// The factory lambda runs per item, so each tag gets its own Frame, Label and trigger
			// instances.
			return new DataTemplate(() =>
			{
				var frame = new Frame
				{
					HeightRequest = 16d,
					Margin = new Thickness(0d, 4d, 4d, 0d),
					Padding = new Thickness(3d, 1d),
					HasShadow = false,
					CornerRadius = 2f,
					BorderColor = Color.FromHex("#A0E2D6")
				};
				// These triggers override the default border color set above; any other
				// ProdlineLable value keeps the default.
				frame.Triggers.Add(CreateLableTrigger(typeof(Frame), "2", Frame.BorderColorProperty, Color.FromHex("#FFDBA2")));
				frame.Triggers.Add(CreateLableTrigger(typeof(Frame), "3", Frame.BorderColorProperty, Color.FromHex("#CCCCCC")));

				var label = new Label
				{
					FontSize = (double)((IMarkupExtension)new AutoZoomExtension { Value = "10" }).ProvideValue(null),
					TextColor = Color.FromHex("#00A688")
				};
				label.SetBinding(Label.TextProperty, "ExtProdlineName");
				label.Triggers.Add(CreateLableTrigger(typeof(Label), "2", Label.TextColorProperty, Color.FromHex("#EF8C00")));
				label.Triggers.Add(CreateLableTrigger(typeof(Label), "3", Label.TextColorProperty, Color.FromHex("#999999")));

				frame.Content = label;
				return frame;
			});
		}

		/// <summary>
		/// The setter applies only while the bound ProdlineLable equals value, and the property
		/// reverts once it stops matching.
		/// </summary>
		private static DataTrigger CreateLableTrigger(Type targetType, string value, BindableProperty property, Color color)
		{
			var trigger = new DataTrigger(targetType)
			{
				Binding = new Binding("ProdlineLable"),
				Value = value
			};
			trigger.Setters.Add(new Setter { Property = property, Value = color });
			return trigger;
		}
	}
}
