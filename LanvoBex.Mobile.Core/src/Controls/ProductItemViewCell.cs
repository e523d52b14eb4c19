using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// The list cell of a product row; the product list pages resize it when its selection changes.
    /// </summary>
    public class ProductItemViewCell : ViewCell
    {
    }
}
