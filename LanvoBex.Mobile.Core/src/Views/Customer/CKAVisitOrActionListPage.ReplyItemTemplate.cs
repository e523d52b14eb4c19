/*
 * Builds in code a list cell for one reply: a padded grid that runs a view-model command when
 * tapped, holding two formatted labels bound to the reply's names and content. Both labels bind
 * their visibility to ReplyToName, so that value decides which one an item shows. Styles come from
 * FindResource, which searches parentValues and then the application's resources, and the command
 * source comes from FindReference. Either lookup throws KeyNotFoundException when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Forms.PlatformConfiguration.iOS;

namespace LanvoBex.Mobile.Core.Views.Customer
{
	public partial class CKAVisitOrActionListPage : LanvoBex.Mobile.Core.Views.Base.BasePage
	{
		private sealed partial class ReplyItemTemplate
		{
			internal object LoadDataTemplate()
			{
				var grid = new Grid
				{
					Padding = new Thickness(12.0, 0.0, 12.0, 10.0),
					BackgroundColor = (Color)FindResource("BackgroundF8")
				};

				var tapGestureRecognizer = new TapGestureRecognizer();
				// The command comes from the element named "viewModel", not from the cell's
				// binding context, while the "." parameter binding passes the cell's own item, so
				// the command receives the tapped reply.
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenReplyToReplyCommand", source: FindReference("viewModel")));
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				grid.GestureRecognizers.Add(tapGestureRecognizer);

				var replyLabel = new NoFontPaddingLabel
				{
					FontSize = (double)FindResource("TextSizeNormal")
				};
				replyLabel.SetValue(LabelFormatted.WrapingFormattedTextProperty, true);
				// Both labels bind IsVisible to ReplyToName, through converters stored under
				// different keys; this label's text carries no receiver name.
				replyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReplyToName", converter: (IValueConverter)FindResource("StringNullOrEmptyConverter")));

				var replyNameSpan = new Span
				{
					TextColor = (Color)FindResource("PrimaryColor")
				};
				replyNameSpan.SetBinding(Span.TextProperty, "ReplyName");
				var replyContentSpan = new Span();
				replyContentSpan.SetBinding(Span.TextProperty, "ReplyContent");
				// The spans render as name, full-width colon, then content, so sender "A" with
				// content "hi" shows as "A：hi".
				replyLabel.FormattedText = new FormattedString
				{
					Spans =
					{
						replyNameSpan,
						new Span { Text = "：" },
						replyContentSpan
					}
				};
				grid.Children.Add(replyLabel);

				var replyToLabel = new NoFontPaddingLabel
				{
					FontSize = (double)FindResource("TextSizeNormal")
				};
				replyToLabel.SetValue(LabelFormatted.WrapingFormattedTextProperty, true);
				replyToLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReplyToName", converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter")));

				var senderNameSpan = new Span
				{
					TextColor = (Color)FindResource("PrimaryColor")
				};
				senderNameSpan.SetBinding(Span.TextProperty, "ReplyName");
				var receiverNameSpan = new Span
				{
					TextColor = (Color)FindResource("PrimaryColor")
				};
				receiverNameSpan.SetBinding(Span.TextProperty, "ReplyToName");
				var replyToContentSpan = new Span();
				replyToContentSpan.SetBinding(Span.TextProperty, "ReplyContent");
				// Same layout as above, but with the fixed text and then the receiver name
				// inserted between the sender name and the colon.
				replyToLabel.FormattedText = new FormattedString
				{
					Spans =
					{
						senderNameSpan,
						new Span { Text = " 回复 " },
						receiverNameSpan,
						new Span { Text = "：" },
						replyToContentSpan
					}
				};
				grid.Children.Add(replyToLabel);

				// The grid is wrapped in a ViewCell and returned typed as object.
				return new ViewCell
				{
					View = grid
				};
			}

			private object FindResource(string key)
			{
				// Elements are checked in parentValues order, so the first one holding the key
				// wins over later elements and over application resources.
				foreach (var element in parentValues.OfType<VisualElement>())
				{
					if (element.Resources != null && element.Resources.TryGetValue(key, out var value))
					{
						return value;
					}
				}
				if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
				{
					return applicationValue;
				}
				// A missing key throws instead of returning null, so the casts in LoadDataTemplate
				// never receive an absent value.
				throw new KeyNotFoundException($"StaticResource not found for key {key}");
			}

			private object FindReference(string name)
			{
				foreach (var element in parentValues.OfType<BindableObject>())
				{
					// Elements without a name scope are skipped, and the first scope that finds
					// the name decides the result.
					var found = NameScope.GetNameScope(element)?.FindByName(name);
					if (found != null)
					{
						return found;
					}
				}
				throw new KeyNotFoundException($"Can not find the object referenced by {name}");
			}
		}
	}
}
