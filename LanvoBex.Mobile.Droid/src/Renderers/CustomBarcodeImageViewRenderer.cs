/*
 * Android renderer that shows a CustomBarcodeImageView as an ImageView holding a bitmap of the
 * encoded barcode. Regenerate builds a ZXing writer from the element's value, format and options,
 * then sets the resulting bitmap on the main thread. It runs when the element is set and whenever
 * one of those three properties changes.
 */
using System;
using Android.Graphics;
using Android.Widget;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using ZXingBarcodeImageViewRenderer = LanvoBex.Mobile.Droid.Renderers.CustomBarcodeImageViewRenderer;

namespace LanvoBex.Mobile.Droid.Renderers
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class CustomBarcodeImageViewRenderer : ViewRenderer<CustomBarcodeImageView, ImageView>
    {
        /// <summary>
        /// The element last seen by OnElementChanged, which Regenerate reads.
        /// </summary>
        private CustomBarcodeImageView formsView;
        private ImageView imageView;

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == CustomBarcodeImageView.BarcodeValueProperty.PropertyName ||
                e.PropertyName == CustomBarcodeImageView.BarcodeOptionsProperty.PropertyName
                || e.PropertyName == CustomBarcodeImageView.BarcodeFormatProperty.PropertyName)
                Regenerate();
           
            base.OnElementPropertyChanged(sender, e);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<CustomBarcodeImageView> e)
        {

            formsView = Element;

            // The ImageView is created and set as the native control once, on the first non-null
            // element, and is reused for later elements.
            if(formsView != null && imageView == null)
            {
                imageView = new ImageView(this.Context);
                SetNativeControl(imageView);
            }

            // Runs before the base call, so the image is rebuilt for the new element, or cleared
            // when the element is null.
            Regenerate();

            base.OnElementChanged(e);
        }

        #region Other Side
		
        private void Regenerate()
        {
            BarcodeWriter writer = null;
            string barcodeValue = null;
            // A writer is made only for a non-blank value and a format other than All_1D.
            // Otherwise both stay null and the image is cleared.
            if (formsView != null &&
                !string.IsNullOrWhiteSpace(formsView.BarcodeValue) &&
                formsView.BarcodeFormat != ZXing.BarcodeFormat.All_1D)
            {
                barcodeValue = formsView.BarcodeValue;
                writer = new BarcodeWriter
                {
                    Format = formsView.BarcodeFormat
                };

                // Options are applied only when the element supplies them.
                if (formsView != null && formsView.BarcodeOptions != null)
                    writer.Options = formsView.BarcodeOptions;
            }

            // writer and barcodeValue are captured first. A null writer gives a null bitmap, which
            // clears the old barcode. Encoding errors are swallowed and the image is
            // cleared.
            Device.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            var img = writer?.Write(barcodeValue);
                            imageView?.SetImageBitmap(img);
                        }
                        catch (Exception ex)
                        {
                            imageView?.SetImageBitmap(null);
                        }
                    });
        }

        #endregion
    }
}
