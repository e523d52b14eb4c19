/*
 * Builds the cell for one reply in a list: a padded grid that, when tapped, runs the view model's
 * OpenReplyToReplyCommand with the reply item as parameter. The grid holds two formatted labels,
 * and the reply's ReplyToName, passed through a pair of converters, decides which one is visible.
 * One label reads as name, colon and content. The other reads as name, a reply separator, the
 * addressed name, colon and content. Styling values are read from the application resources each
 * time a cell is built.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    public partial class SubsidiaryCustomerVisitActiveDetailPage : BasePage
    {
        #region LoadDataTemplate
        /// <summary>
        /// Returns object to match the Func&lt;object&gt; shape a DataTemplate accepts. Each call
        /// creates a fresh ViewCell, so rows share no views.
        /// </summary>
        private object LoadDataTemplate()
        {
            // Resource lookups are cast directly, so a missing key or a value of another type
            // throws while the row is being built.
            Grid gridContent = new Grid()
            {
                BackgroundColor = (Color)Application.Current.Resources["BackgroundF8"],
                Padding = new Thickness(12.0d, 0, 12.0d, 10.0d)
            };

            TapGestureRecognizer tapReply = new TapGestureRecognizer();
            // The command source is whatever viewModel references when the cell is built, not the
            // row's BindingContext. Reassigning that field later does not reach cells that already
            // exist.
            tapReply.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenReplyToReplyCommand", source: viewModel));
            tapReply.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".")); //得到当前整个BindingContext这个对象
            gridContent.GestureRecognizers.Add(tapReply);

            NoFontPaddingLabel labelReply = new NoFontPaddingLabel()
            {
                FontSize = (double)Application.Current.Resources["TextSizeNormal"]
            };
            labelReply.SetValue(LanvoBex.Mobile.Forms.PlatformConfiguration.iOS.LabelFormatted.WrapingFormattedTextProperty, true);
            // Visibility comes from StringNullOrEmptyConverter applied to ReplyToName. This
            // label's own text never shows ReplyToName.
            labelReply.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReplyToName", converter: (IValueConverter)Application.Current.Resources["StringNullOrEmptyConverter"]));
            Span spanReplyName = new Span()
            {
                TextColor = (Color)Application.Current.Resources["PrimaryColor"]
            };
            spanReplyName.SetBinding(Span.TextProperty, new Binding("ReplyName"));
            Span spanReplyContent = new Span();
            spanReplyContent.SetBinding(Span.TextProperty, new Binding("ReplyContent"));
            labelReply.FormattedText = new FormattedString()
            {
                Spans =
                {
                    spanReplyName,
                    new Span()
                    {
                        Text="："
                    },
                    spanReplyContent
                }
            };
            // Neither label gets a row or column, so both sit in the grid's single cell and
            // overlap unless one is hidden.
            gridContent.Children.Add(labelReply);

            NoFontPaddingLabel labelReplyTo = new NoFontPaddingLabel()
            {
                FontSize = (double)Application.Current.Resources["TextSizeNormal"]
            };
            labelReplyTo.SetValue(LanvoBex.Mobile.Forms.PlatformConfiguration.iOS.LabelFormatted.WrapingFormattedTextProperty, true);
            // This is the same ReplyToName source as the first label, but through
            // StringNotNullOrEmptyConverter, which forms the counterpart of that label's
            // visibility.
            labelReplyTo.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReplyToName", converter: (IValueConverter)Application.Current.Resources["StringNotNullOrEmptyConverter"]));
            Span spanReplyToReplyName = new Span()
            {
                TextColor = (Color)Application.Current.Resources["PrimaryColor"]
            };
            spanReplyToReplyName.SetBinding(Span.TextProperty, new Binding("ReplyName"));
            Span spanReplyToName = new Span()
            {
                TextColor = (Color)Application.Current.Resources["PrimaryColor"]
            };
            spanReplyToName.SetBinding(Span.TextProperty, new Binding("ReplyToName"));
            Span spanReplyToContent = new Span();
            spanReplyToContent.SetBinding(Span.TextProperty, new Binding("ReplyContent"));
            labelReplyTo.FormattedText = new FormattedString()
            {
                Spans =
                {
                    spanReplyToReplyName,
                    new Span()
                    {
                       Text=" 回复 "
                    },
                    spanReplyToName,
                    new Span()
                    {
                        Text="："
                    },
                    spanReplyToContent
                }
            };
            gridContent.Children.Add(labelReplyTo);
            // The grid becomes the cell's entire view.
            return new ViewCell()
            {
                View = gridContent
            };
        }
        #endregion
    }
}
