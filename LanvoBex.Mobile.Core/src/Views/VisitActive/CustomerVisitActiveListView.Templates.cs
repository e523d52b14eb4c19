using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    /// <summary>
    /// The row loaders that InitializeComponent hands to the template selector: each builds its row
    /// with the cell builders of the other pieces of this view.
    /// </summary>
    public partial class CustomerVisitActiveListView
    {
        private CustomerVisitActiveListView rootView;

        private abstract class TemplateLoader
        {
            internal object[] parentValues;
            internal CustomerVisitActiveListView root;
        }

        private sealed class ClientCustomerHeaderTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => root.CreateVisitItemCell();
        }

        private sealed class SubsidiaryCustomerHeaderTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => root.CreateVisitItemCell();
        }

        private sealed class CustPoolHeaderTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => root.CreateVisitItemCell();
        }

        private sealed class KaCustomerHeaderTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => root.LoadKaCustomerHeaderTemplate().CreateContent();
        }

        private sealed class VisitHeaderTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => root.CreateVisitActiveItemCell();
        }

        private sealed class ActiveHeaderTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => root.CreateVisitActiveCell();
        }

        private sealed class ReplyTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => root.LoadDataTemplate();
        }

        private sealed class SummaryTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => new SummaryRowTemplate { parentValues = parentValues }.LoadDataTemplate();
        }

        private sealed class DividerTemplateLoader : TemplateLoader
        {
            internal object LoadDataTemplate() => new ViewCell { View = new DividerLayout() };
        }

        private sealed partial class SummaryRowTemplate
        {
            internal object[] parentValues;
        }

        /// <summary>
        /// One photo of an activity row: a square image that opens the photo viewer.
        /// </summary>
        private object LoadActivePhotoTemplate()
        {
            var image = new CachedImage
            {
                DownsampleToViewSize = true,
                Aspect = Aspect.AspectFill,
                HeightRequest = 72,
                LoadingPlaceholder = "IMAGE_PLACEHOLDER",
                ErrorPlaceholder = "IMAGE_PLACEHOLDER"
            };
            image.SetBinding(CachedImage.SourceProperty, "PhotoPath");
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.CheckPhotosCommand", source: rootView));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            image.GestureRecognizers.Add(tap);
            return image;
        }
    }
}
