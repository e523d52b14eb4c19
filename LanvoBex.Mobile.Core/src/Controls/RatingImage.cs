/*
 * Shows a rating icon that switches between a plain and a light image as the bound progress value
 * changes. The constructor starts it on the plain icon. Each change of RatingProgress then reaches
 * the property-changed override, which picks the new source.
 */
using System;
using Xamarin.Forms;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System.Runtime.CompilerServices;

namespace LanvoBex.Mobile.Core.Controls
{
    public class RatingImage : Image
    {
        #region RatingProgress Property

        public static readonly BindableProperty RatingProgressProperty = BindableProperty.Create(
            propertyName: "RatingProgress",
            returnType: typeof(float),
            declaringType: typeof(RatingImage),
            defaultValue: default(float),
            defaultBindingMode: BindingMode.OneWay
            );
        public float RatingProgress
        {
            get => (float)GetValue(RatingProgressProperty);
            set => SetValue(RatingProgressProperty, value);
        }
        #endregion

        private FileImageSource _imageRating;
        private SKPaint _ratingPaint;
        public RatingImage()
        {
            // The string converts implicitly to a file image source, giving the initial icon
            // before any progress is set.
            _imageRating = "ICON_RATING";
            _ratingPaint = new SKPaint();
            _ratingPaint.Style = SKPaintStyle.Fill;
            _ratingPaint.IsAntialias = true;
            _ratingPaint.Color = SKColor.Parse("#E75259");
            _ratingPaint.BlendMode = SKBlendMode.DstATop;
            Source = _imageRating;
        }

       

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Other property changes pass through untouched, so only progress updates replace the
            // source.
            if (string.Equals(propertyName, "RatingProgress"))
            {
                Source = CreateRatingSource(RatingProgress);
            }
        }

        private ImageSource CreateRatingSource(float ratingProgress)
        {
            // The test is strictly greater than half: 0.6 gives the light icon, while 0.5 or 0
            // keeps the plain one.
            if (ratingProgress > 0.5)
            {
                return "ICON_RATING_LIGHT";
            }
            else
            {
                return "ICON_RATING";
            }
        }
    }
}
