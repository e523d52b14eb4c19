/*
 * Draws a ratio ring into the attached Image as a bitmap. The drawing is redone whenever Ratio,
 * Color or StrokeThickness changes, because all three properties share one change callback. That
 * callback passes the current values to SkiaSharpHelper.DrawRatioRing and then sets the resulting
 * bytes as the image source. If no Image is attached yet, a change is ignored and nothing is
 * drawn.
 */
using System.IO;
using System.Threading.Tasks;
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Behaviors;

public class DrawRatioRingBehavior : BindableBehavior<Image>
{
   public static readonly BindableProperty RatioProperty =
        BindableProperty.Create(nameof(Ratio), typeof(decimal), typeof(DrawRatioRingBehavior), 0m, BindingMode.TwoWay, null, OnValueChanged);
    public decimal Ratio
    {
        get { return (decimal)GetValue(RatioProperty); }
        set { SetValue(RatioProperty, value); }
    }
    
    public static readonly BindableProperty ColorProperty =
        BindableProperty.Create(nameof(Color), typeof(Xamarin.Forms.Color), typeof(DrawRatioRingBehavior), Xamarin.Forms.Color.Default, BindingMode.TwoWay, null, OnValueChanged);
    public Xamarin.Forms.Color Color
    {
        get { return (Xamarin.Forms.Color)GetValue(ColorProperty); }
        set { SetValue(ColorProperty, value); }
    }
    
    public static readonly BindableProperty StrokeThicknessProperty =
        BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(DrawRatioRingBehavior), 12.0, BindingMode.TwoWay, null, OnValueChanged);
    public double StrokeThickness
    {
        get { return (double)GetValue(StrokeThicknessProperty); }
        set { SetValue(StrokeThicknessProperty, value); }
    }

    /// <summary>
    /// The old and new values are ignored, and all three properties are read fresh. A change to one
    /// property therefore redraws the ring with the current values of the other two.
    /// </summary>
    static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var self = (DrawRatioRingBehavior)bindable;
        if (self?.AssociatedObject == null) return;
        
        var output = self.AssociatedObject;
        // WidthRequest is passed as both width and height, so the bitmap is square. The cast
        // truncates, so a WidthRequest of 80.6 draws an 80×80 bitmap.
        var bytes = SkiaSharpHelper.DrawRatioRing(self.Ratio, (int)output.WidthRequest, (int)output.WidthRequest, (float)self.StrokeThickness, self.Color);
        // A fresh stream over the drawn bytes is returned on every load, so each read starts at the beginning.
        self.AssociatedObject.Source = ImageSource.FromStream(_ => Task.FromResult((Stream)new MemoryStream(bytes)));
    }
    
}
