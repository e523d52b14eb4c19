/*
 * Builds in code the visual tree for one visit-record list item, with bindings resolved against
 * whatever BindingContext the item gets. A vertical stack holds four parts in order: a respondent
 * line made of five bound spans, a description limited to two lines, a row with activity text and
 * a 30×30 thumbnail, and a divider. Every color, converter and style comes from the
 * application-level resource dictionary through FindResource, which yields a default value when a
 * key is missing.
 */
#pragma warning disable
using Xamarin.Forms;
namespace LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce
{
	public partial class CommerceCustomerDetailPage : global::LanvoBex.Mobile.Core.Controls.ToolbarPage
	{
		/// <summary>
		/// Each LoadDataTemplate call returns a new, independent tree, so list items never share
		/// views.
		/// </summary>
		private sealed class VisitRecordTemplate
		{
			internal object LoadDataTemplate()
			{
				var layout = new global::Xamarin.Forms.StackLayout();
				// Gives each item root its own name scope, so items created from this template do
				// not share one scope.
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(layout, new global::Xamarin.Forms.Internals.NameScope());
				layout.Orientation = global::Xamarin.Forms.StackOrientation.Vertical;
				layout.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
				layout.Padding = new global::Xamarin.Forms.Thickness(0, 10, 0, 0);
				layout.Spacing = 0;

				var label = new global::Xamarin.Forms.Label {
					FontSize = 12,
				};
				label.TextColor = FindResource<global::Xamarin.Forms.Color>("TextColor666Gray");
				// This label's visibility follows VisitDescribe, not its own spans, so the
				// respondent line is hidden whenever the description is, even if RespondentName
				// has a value.
				label.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("VisitDescribe", converter: FindResource<global::Xamarin.Forms.IValueConverter>("StringNotNullOrEmptyConverter")));
				// The spans join in a fixed order: RespondentName, JobDivider, RespondentRole,
				// CruxDivider, IsCurxStr. Any separators come from the bound divider values, not
				// from this code.
				var formattedString = new global::Xamarin.Forms.FormattedString();
				var span = new global::Xamarin.Forms.Span();
				span.SetBinding(global::Xamarin.Forms.Span.TextProperty, "RespondentName");
				formattedString.Spans.Add(span);
				var span1 = new global::Xamarin.Forms.Span();
				span1.SetBinding(global::Xamarin.Forms.Span.TextProperty, "JobDivider");
				formattedString.Spans.Add(span1);
				var span2 = new global::Xamarin.Forms.Span();
				span2.SetBinding(global::Xamarin.Forms.Span.TextProperty, "RespondentRole");
				formattedString.Spans.Add(span2);
				var span3 = new global::Xamarin.Forms.Span();
				span3.SetBinding(global::Xamarin.Forms.Span.TextProperty, "CruxDivider");
				formattedString.Spans.Add(span3);
				var span4 = new global::Xamarin.Forms.Span();
				span4.SetBinding(global::Xamarin.Forms.Span.TextProperty, "IsCurxStr");
				formattedString.Spans.Add(span4);
				label.FormattedText = formattedString;
				layout.Children.Add(label);

				// The top margin separates the description from the respondent line. At most two
				// lines show, and longer text is cut at the end.
				var label1 = new global::Xamarin.Forms.Label {
					Margin = new global::Xamarin.Forms.Thickness(0, 10, 0, 0),
					HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
					MaxLines = 2,
					LineBreakMode = global::Xamarin.Forms.LineBreakMode.TailTruncation,
					FontSize = 12,
				};
				label1.TextColor = FindResource<global::Xamarin.Forms.Color>("TextColorDrak");
				label1.SetBinding(global::Xamarin.Forms.Label.TextProperty, "VisitDescribe");
				label1.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("VisitDescribe", converter: FindResource<global::Xamarin.Forms.IValueConverter>("StringNotNullOrEmptyConverter")));
				layout.Children.Add(label1);

				var layout1 = new global::Xamarin.Forms.StackLayout {
					HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
					Orientation = global::Xamarin.Forms.StackOrientation.Horizontal,
					Spacing = 10,
					Margin = new global::Xamarin.Forms.Thickness(0, 20, 0, 0),
				};
				// The whole activity row, thumbnail included, is hidden or shown by the
				// ActivityDescribe value passed through the converter. If that resource is
				// missing, the converter is null and the raw string is bound to IsVisible.
				layout1.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("ActivityDescribe", converter: FindResource<global::Xamarin.Forms.IValueConverter>("StringNotNullOrEmptyConverter")));
				var label2 = new global::Xamarin.Forms.Label {
					FontSize = 12,
				};
				label2.SetBinding(global::Xamarin.Forms.Label.TextProperty, "ActivityDescribe");
				label2.TextColor = FindResource<global::Xamarin.Forms.Color>("TextColorDrak");
				label2.MaxLines = 2;
				label2.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
				label2.LineBreakMode = global::Xamarin.Forms.LineBreakMode.TailTruncation;
				layout1.Children.Add(label2);
				var cachedImage = new global::FFImageLoading.Forms.CachedImage {
					// The image is decoded at the 30×30 view size rather than the full photo size.
					// The placeholder shows while loading.
					DownsampleToViewSize = true,
					LoadingPlaceholder = (global::Xamarin.Forms.ImageSource)new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
					WidthRequest = 30,
					HeightRequest = 30,
					HorizontalOptions = global::Xamarin.Forms.LayoutOptions.End,
					VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center,
					Aspect = global::Xamarin.Forms.Aspect.AspectFill,
				};
				// The placeholder key is passed as the converter parameter, so PhotoPathConverter
				// has it available when working out the source from FirstPhoto.
				cachedImage.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, new global::Xamarin.Forms.Binding("FirstPhoto", converter: FindResource<global::Xamarin.Forms.IValueConverter>("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));
				layout1.Children.Add(cachedImage);
				layout.Children.Add(layout1);

				var boxView = new global::Xamarin.Forms.BoxView {
					Margin = new global::Xamarin.Forms.Thickness(0, 10, 0, 0),
				};
				// The divider's look comes entirely from the StyleDivider resource. Only the top
				// margin is set here.
				boxView.Style = FindResource<global::Xamarin.Forms.Style>("StyleDivider");
				layout.Children.Add(boxView);
				return layout;
			}

			/// <summary>
			/// Looks only in Application.Current.Resources, not in page-level dictionaries. It
			/// returns default(T) if there is no current application or the key is absent. The cast
			/// throws if the stored value is not of type T.
			/// </summary>
			private static T FindResource<T>(string key)
			{
				var resources = global::Xamarin.Forms.Application.Current?.Resources;
				if (resources != null && resources.TryGetValue(key, out var value))
					return (T)value;
				return default(T);
			}
		}
	}
}
#pragma warning restore
