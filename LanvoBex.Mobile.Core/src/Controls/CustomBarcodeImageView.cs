using ZXing.Net.Mobile.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Barcode image of the shop QR code popup; the app's own platform renderer draws it (with the
    /// barcode value, format and options of ZXingBarcodeImageView).
    /// </summary>
    public class CustomBarcodeImageView : ZXingBarcodeImageView
    {
    }
}
