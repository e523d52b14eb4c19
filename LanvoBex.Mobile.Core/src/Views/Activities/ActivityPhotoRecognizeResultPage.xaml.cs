/*
 * Code-behind for a page that shows recognized photos in a carousel. The constructor takes the
 * view model from BindingContext, passes it the id and gives it a callback that scrolls the
 * carousel. On iOS, LoadCommand runs from the first OnAppearing; on other platforms it runs from
 * HandlePageLoaded. Arrow buttons step through the images and wrap at either end, and carousel
 * scrolls report the centered index back to the view model.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ActivityPhotoRecognizeResultPage : ContentPage
	{
		/// <summary>
		/// The default is the screen's pixel width until OnSizeAllocated replaces it with the page
		/// width.
		/// </summary>
		public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(propertyName: "ImageHeight",
				returnType: typeof(double),
				declaringType: typeof(ActivityPhotoRecognizeResultPage),
				defaultValue: Device.Info.PixelScreenSize.Width);
		private readonly ActivityPhotoRecognizeResultViewModel _viewmodel;
		private bool Initialized { get; set; }

		public ActivityPhotoRecognizeResultPage(long id, int position)
		{
			InitializeComponent();
			// The shelf layers are listed with the layer tile template.
			BindableLayout.SetItemTemplate(ShelfLayout, CreateShelfItemTemplate());
			// The cast requires the XAML to set BindingContext to this view model type.
			this._viewmodel = (ActivityPhotoRecognizeResultViewModel)BindingContext;
            this._viewmodel.Images.CollectionChanged += (object sender, NotifyCollectionChangedEventArgs args) =>
            {
                // The carousel source is assigned from here only once at least two images exist.
                if (this._viewmodel.Images.Count > 1)
                {
                    this.PhotoCarouselView.ItemsSource = this._viewmodel.Images;
                }
            };
            this._viewmodel.Id = id;
			this._viewmodel.ScrollAction = async (index) =>
			{
				await Task.Delay(200);

				await Device.InvokeOnMainThreadAsync(() =>
				{
                    this.PhotoCarouselView.ScrollTo(index, -1, ScrollToPosition.Start, false);
                });
			};
		}

		void OnSlideButtonClicked(object sender, EventArgs args)
		{
			if (sender is not Button button)
				return;

			// With no images, the wrap to Count - 1 would give -1, so nothing is scrolled.
			if (this._viewmodel.Images.Count < 1)
				return;

			var param = button.CommandParameter.ToString();
			var currentPosition = this._viewmodel.CurrentImageIndex;

			switch (param)
			{
				case "next":
					// With 3 images, "next" from index 2 wraps to 0 and "previous" from 0 wraps to
					// 2.
					if (currentPosition < this._viewmodel.Images.Count - 1)
						currentPosition++;
					else
						currentPosition = 0;
					break;
				case "previous":
					if (currentPosition > 0)
						currentPosition--;
					else
						currentPosition = this._viewmodel.Images.Count - 1;
					break;
				// Any other parameter scrolls to the current index unchanged.
				default:
					break;
			}

            // CurrentImageIndex is not set here; the view model learns the new index through
            // PhotoChangedCommand when the carousel reports the scroll.
            this.PhotoCarouselView.ScrollTo(currentPosition, -1, ScrollToPosition.Start, true);
        }

        protected virtual void HandlePageLoaded(object sender, EventArgs e)
		{
			if (Device.RuntimePlatform == Device.iOS)
			{
				return;
			}

			this._viewmodel.LoadCommand.Execute(null);
		}

		protected override void OnAppearing()
		{
			if (Device.RuntimePlatform != Device.iOS)
				return;

			// The flag stops later appearances on iOS from running LoadCommand again.
			if (Initialized)
				return;

			this._viewmodel.LoadCommand.Execute(null);
			Initialized = true;
		}

		public double ImageHeight
		{
			get => (double)GetValue(ImageHeightProperty);
			set => SetValue(ImageHeightProperty, value);
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			// The height takes the width, so each image gets a square area.
			ImageHeight = width;
		}

		async void OnPhotoOnScrolled(object sender, ItemsViewScrolledEventArgs e)
		{
            await Device.InvokeOnMainThreadAsync(() =>
            {
                this._viewmodel.PhotoChangedCommand.Execute(e.CenterItemIndex);
            });
        }

        public ImageSource RingImage
        {
            get
            {
                // The ring bitmap is drawn again on every read of this property.
                var image = SkiaSharpHelper.DrawRatioRing(100, 110, 110, 12, "#eeeeee");
                return ImageSource.FromStream(_ => Task.FromResult((Stream)new MemoryStream(image)));
            }
        }
    }
}
