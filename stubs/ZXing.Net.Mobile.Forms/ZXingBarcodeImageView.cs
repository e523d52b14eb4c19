// Stand-in for ZXing.Net.Mobile.Forms: the barcode image view. Whenever its value, format or options
// change it encodes the value with ZXing.Net; the code is only shown, so it is printed.
using System;
using Xamarin.Forms;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty =
            BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE,
                propertyChanged: Regenerate);

        public static readonly BindableProperty BarcodeValueProperty =
            BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), string.Empty,
                propertyChanged: Regenerate);

        public static readonly BindableProperty BarcodeOptionsProperty =
            BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView),
                defaultValueCreator: _ => new EncodingOptions(), propertyChanged: Regenerate);

        public BarcodeFormat BarcodeFormat
        {
            get => (BarcodeFormat)GetValue(BarcodeFormatProperty);
            set => SetValue(BarcodeFormatProperty, value);
        }

        public string BarcodeValue
        {
            get => (string)GetValue(BarcodeValueProperty);
            set => SetValue(BarcodeValueProperty, value);
        }

        public EncodingOptions BarcodeOptions
        {
            get => (EncodingOptions)GetValue(BarcodeOptionsProperty);
            set => SetValue(BarcodeOptionsProperty, value);
        }

        /// <summary>The encoded code; null while there is no value or it cannot be encoded.</summary>
        public BitMatrix Matrix { get; private set; }

        private static void Regenerate(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ZXingBarcodeImageView)bindable;
            view.Matrix = null;
            if (string.IsNullOrWhiteSpace(view.BarcodeValue))
                return;
            var options = view.BarcodeOptions ?? new EncodingOptions();
            var writer = new BarcodeWriterGeneric { Format = view.BarcodeFormat, Options = options };
            try
            {
                view.Matrix = writer.Encode(view.BarcodeValue);
                Console.WriteLine($"[barcode] {view.BarcodeFormat} {view.Matrix.Width}x{view.Matrix.Height}: {view.BarcodeValue}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[barcode] {view.BarcodeFormat} cannot encode '{view.BarcodeValue}': {ex.Message}");
            }
        }
    }
}
