/*
 * Builds the cell for one photo in the page's list: a RelativeLayout holding a cached image bound
 * to the item's PhotoPath, with a single-tap recognizer that sends the item to the page view
 * model's CheckPhotosCommand. LoadDataTemplate reads root, so root must be assigned before it is
 * called; ReplyItemTemplate here only carries the same two fields.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using ImageSourceConverter = Xamarin.Forms.ImageSourceConverter;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class CKAVisitOrActionListPage : BasePage
    {
        private sealed partial class ActiveItemTemplate {
            internal sealed class PhotoItemTemplate {
                internal object[] parentValues;
                internal CKAVisitOrActionListPage root;
                public PhotoItemTemplate() {
                }
                internal object LoadDataTemplate() {
                    var layout = new RelativeLayout();

                    var image = new CachedImage
                    {
                        DownsampleToViewSize = true,
                        Aspect = Aspect.AspectFill,
                        LoadingPlaceholder = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                        ErrorPlaceholder = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER")
                    };
                    RelativeLayout.SetWidthConstraint(image, Constraint.RelativeToParent(parent => parent.Height));
                    RelativeLayout.SetHeightConstraint(image, Constraint.RelativeToParent(parent => parent.Width));
                    // Resolved against each cell's binding context; the placeholder shows while
                    // loading or when the path fails to load.
                    image.SetBinding(CachedImage.SourceProperty, "PhotoPath");

                    var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                    // The command comes from the element named viewModel on root, not from the
                    // cell's context; a null root throws here.
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CheckPhotosCommand", source: root.FindByName<object>("viewModel")));
                    // The dot path passes the whole item bound to the cell.
                    tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    image.GestureRecognizers.Add(tap);

                    ((System.Collections.Generic.IList<View>)layout.Children).Add(image);
                    return layout;
                }
            }
        }
        private sealed partial class ReplyItemTemplate {
            internal object[] parentValues;
            internal CKAVisitOrActionListPage root;
            public ReplyItemTemplate() {
            }
        }
    }
}
