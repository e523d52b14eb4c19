/*
 * Builds the visual tree for one result cell in code: a square grid holding a cached, tappable
 * photo bound to the item's ImageSource and TappedCommand. A tag icon sits over the photo, picked
 * by the item's Tag through data triggers. CreateTagTrigger makes each tag-to-icon trigger used by
 * LoadDataTemplate.
 */
namespace LanvoBex.Mobile.Core.Views.Activities
{
	using Xamarin.Forms;
	using Xamarin.Forms.Internals;
	using Xamarin.Forms.Xaml;

	using FFImageLoading.Cache;
	using FFImageLoading.Forms;

	using LanvoBex.Mobile.Component.Behaviors;

	using System.Linq;

	public partial class ActivityPhotoRecognizeResultPage : ContentPage
	{
		private sealed partial class ResultItemTemplate
		{
			internal object LoadDataTemplate()
			{
				var grid = new Grid
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				// Height follows the grid's own WidthRequest, so a WidthRequest of 120 gives a 120
				// by 120 cell.
				grid.SetBinding(VisualElement.HeightRequestProperty, new Binding("WidthRequest", source: RelativeBindingSource.Self));

				var headImage = new CachedImage
				{
					Aspect = Aspect.AspectFill,
					BitmapOptimizations = true,
					CacheType = CacheType.All,
					DownsampleToViewSize = true,
					VerticalOptions = LayoutOptions.FillAndExpand
				};

				// Each call makes a fresh scope, so every generated cell resolves its own
				// "HeadImage".
				var nameScope = new NameScope();
				NameScope.SetNameScope(grid, nameScope);
				((INameScope)nameScope).RegisterName("HeadImage", headImage);
				if (headImage.StyleId == null)
				{
					headImage.StyleId = "HeadImage";
				}

				headImage.SetBinding(CachedImage.SourceProperty, new Binding("ImageSource"));
				headImage.Behaviors.Add(new CustomCacheKeyBehavior());

				var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TappedCommand"));
				headImage.GestureRecognizers.Add(tapGesture);
				grid.Children.Add(headImage);

				// Added after the photo in the same cell, so it draws on top, anchored top-right.
				var tagImage = new Image
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand
				};
				// Tag must match exactly; any other value leaves Source unset and shows no icon.
				tagImage.Triggers.Add(CreateTagTrigger("Reality", "ICON_REALITY"));
				tagImage.Triggers.Add(CreateTagTrigger("Duplicate", "ICON_DUPLICATE"));
				tagImage.Triggers.Add(CreateTagTrigger("Remake", "ICON_REMAKE"));
				tagImage.Triggers.Add(CreateTagTrigger("Similar", "ICON_SIMILAR"));
				grid.Children.Add(tagImage);

				return grid;
			}

			private static DataTrigger CreateTagTrigger(string tag, string icon)
			{
				var trigger = new DataTrigger(typeof(Image))
				{
					Binding = new Binding("Tag"),
					Value = tag
				};
				trigger.Setters.Add(new Setter
				{
					Property = Image.SourceProperty,
					Value = new Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString(icon)
				});
				return trigger;
			}
		}
	}
}
