/*
 * Builds the row for one reply in the list: a ViewCell whose grid holds two formatted labels bound
 * to the row item's ReplyName, ReplyToName and ReplyContent. Both labels bind IsVisible to
 * ReplyToName through two different resource converters, so ReplyToName decides whether the plain
 * "name：content" form or the "name 回复 target：content" form is shown. Tapping the row runs a
 * command taken from rootView's BindingContext. Colours, sizes and converters are looked up in
 * Application.Current.Resources by key and cast, so each key must exist with the matching type.
 */
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Forms.PlatformConfiguration.iOS;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    /// <summary>
    /// 顾客到访中活动列表View
    /// </summary>
    public partial class CustomerVisitActiveListView : Grid
    {
        /// <summary>
        /// 模板Data
        /// </summary>
        private object LoadDataTemplate()
        {
            // The name and the content are separate spans so that only the name takes
            // PrimaryColor. Each span binds to the row item that the cell receives as its
            // BindingContext.
            var replyNameSpan = new Span { TextColor = (Color)(Application.Current.Resources["PrimaryColor"]) };
            replyNameSpan.SetBinding(Span.TextProperty, "ReplyName");
            var replyContentSpan = new Span();
            replyContentSpan.SetBinding(Span.TextProperty, "ReplyContent");

            //内容
            var replyLabel = new NoFontPaddingLabel
            {
                FontSize = (double)(Application.Current.Resources["TextSizeNormal"]),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        replyNameSpan,
                        new Span { Text = "：" },
                        replyContentSpan,
                    },
                },
            };
            replyLabel.SetValue(LabelFormatted.WrapingFormattedTextProperty, true);
            //binding 配置
            replyLabel.SetBinding(VisualElement.IsVisibleProperty, new Xamarin.Forms.Binding(
                "ReplyToName",
                converter: (Xamarin.Forms.IValueConverter)(Application.Current.Resources["StringNullOrEmptyConverter"])));

            // The reply-to form uses its own spans. They bind the same ReplyName and ReplyContent
            // paths, plus ReplyToName for the reply target.
            var replyToReplyNameSpan = new Span { TextColor = (Color)(Application.Current.Resources["PrimaryColor"]) };
            replyToReplyNameSpan.SetBinding(Span.TextProperty, "ReplyName");
            var replyToNameSpan = new Span { TextColor = (Color)(Application.Current.Resources["PrimaryColor"]) };
            replyToNameSpan.SetBinding(Span.TextProperty, "ReplyToName");
            var replyToContentSpan = new Span();
            replyToContentSpan.SetBinding(Span.TextProperty, "ReplyContent");

            var replyToLabel = new NoFontPaddingLabel
            {
                FontSize = (double)(Application.Current.Resources["TextSizeNormal"]),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        replyToReplyNameSpan,
                        new Span { Text = " 回复 " },
                        replyToNameSpan,
                        new Span { Text = "：" },
                        replyToContentSpan,
                    },
                },
            };
            replyToLabel.SetValue(LabelFormatted.WrapingFormattedTextProperty, true);
            //binding 配置
            replyToLabel.SetBinding(VisualElement.IsVisibleProperty, new Xamarin.Forms.Binding(
                "ReplyToName",
                converter: (Xamarin.Forms.IValueConverter)(Application.Current.Resources["StringNotNullOrEmptyConverter"])));

            var tapGesture = new TapGestureRecognizer();
            //触发命令配置
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Xamarin.Forms.Binding(
                "BindingContext.ReplyToReplyCommand",
                source: this.FindByName("rootView")));
            //触发命令传参配置
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Xamarin.Forms.Binding("."));

            var grid = new Grid()
            {
                BackgroundColor = (Color)Application.Current.Resources["BackgroundF8"],
                Padding = new Thickness(12, 0, 12, 10),
            };
            grid.GestureRecognizers.Add(tapGesture);
            grid.Children.Add(replyLabel);
            // Neither label is given a row or column, so both sit in the grid's first cell. Only
            // the IsVisible bindings decide which one is shown.
            grid.Children.Add(replyToLabel);

            return new ViewCell
            {
                View = grid
            };
        }
    }
}
