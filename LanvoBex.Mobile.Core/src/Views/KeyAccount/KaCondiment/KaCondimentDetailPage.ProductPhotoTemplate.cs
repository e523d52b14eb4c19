/*
 * Builds the product photo thumbnails on this detail page and briefly blocks touches on the photo
 * collage. Each thumbnail is a cached image inside a rounded frame. Its source comes from the
 * bound item through a converter, which is looked up in page resources first and then in
 * application resources. Tapping a thumbnail sends that item to the page view model's
 * ShowPhotoCommand.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Enums;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.KaCondiment
{
    public partial class KaCondimentDetailPage : BasePage
    {
		#region Private method
		/// <summary>
		/// দ্রুত হ্যান্ডলিং এর জন্য টাচ ইভেন্ট হ্যান্ডেল করা
		/// </summary>
		private async Task ControlButtons()
		{
			await Task.Delay(5);
			// The collage ignores input only during the 32 ms window, and accepts it again
			// afterwards.
			TabProductCollage.InputTransparent = true;
			await Task.Delay(32);
			TabProductCollage.InputTransparent = false;
		}

		/// <summary>
		/// Template for a product photo thumbnail; tapping it shows the photo.
		/// </summary>
		private DataTemplate CreateProductPhotoTemplate()
		{
			return new DataTemplate(() =>
			{
				var image = new CachedImage
				{
					DownsampleToViewSize = true,
					CacheType = CacheType.All,
					Aspect = Aspect.AspectFill,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Fill,
					BitmapOptimizations = true,
					LoadingPlaceholder = "IMAGE_PLACEHOLDER"
				};
				// The path "." binds the whole item. If the converter key is not found,
				// FindResource returns null and the binding runs without a converter.
				image.SetBinding(CachedImage.SourceProperty, new Binding(".",
					converter: (IValueConverter)FindResource("PhotoPathConverter"),
					converterParameter: "IMAGE_PLACEHOLDER"));

				var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
				// Setting the source to the page resolves the command from the page's view model,
				// while the command parameter stays the tapped item.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShowPhotoCommand", source: this));
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				image.GestureRecognizers.Add(tapGesture);

				// Clipping keeps the AspectFill image inside the 110 by 80 rounded box.
				return new Frame
				{
					CornerRadius = 5f,
					HasShadow = false,
					Padding = new Thickness(0d, 0d),
					Margin = new Thickness(8d, 5d, 0d, 0d),
					IsClippedToBounds = true,
					HeightRequest = 80d,
					WidthRequest = 110d,
					Content = image
				};
			});
		}

		/// <summary>
		/// Page resources take precedence over application resources. The result is null when the
		/// key is absent from both or there is no current application.
		/// </summary>
		private object FindResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value) ? value : null;
		}
		#endregion Private method
    }
}
