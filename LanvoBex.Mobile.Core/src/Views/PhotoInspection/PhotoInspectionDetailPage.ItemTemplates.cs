using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection
{
    public partial class PhotoInspectionDetailPage : ContentPage
    {
        /// <summary>
        /// One row of the activity detail: the title over its text (an ActivityDetailItemModel).
        /// </summary>
        private object LoadDetailItemTemplate()
        {
            var titleLabel = new Label { Style = (Style)Resources["DetailLabelStyle"] };
            titleLabel.SetBinding(Label.TextProperty, "Title");
            var textLabel = new Label { Style = (Style)Resources["DetailTextStyle"] };
            textLabel.SetBinding(Label.TextProperty, "Text");
            return new StackLayout { Spacing = 4, Children = { titleLabel, textLabel } };
        }

        /// <summary>
        /// One entry of the execution list (an ActivityExecutionItemModel).
        /// </summary>
        private object LoadExecutionItemTemplate()
        {
            return new PhotoInspectionExecutionItemView();
        }
    }
}
