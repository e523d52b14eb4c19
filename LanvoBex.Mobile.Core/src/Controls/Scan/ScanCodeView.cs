/*
 * Scanner view that exposes a two-way flash flag. SendResult raises OnResult and SendClose raises
 * OnClose. Neither method does anything when no handler is subscribed.
 */
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls.Scan;

public class ScanCodeView : View
{
    /// <summary>
    /// With two-way binding, a value set on the view flows back to the bound source.
    /// </summary>
    public static readonly BindableProperty IsFlashOnProperty = BindableProperty.Create(nameof(IsFlashOn), typeof(bool), typeof(ScanCodeView), false, BindingMode.TwoWay);
    public bool IsFlashOn
    {
        get => (bool)GetValue(IsFlashOnProperty);
        set => SetValue(IsFlashOnProperty, value);
    }

    public event EventHandler<string> OnResult;

    public event EventHandler OnClose;

    public void SendResult(string result)
    {
        OnResult?.Invoke(this, result);
    }

    public void SendClose()
    {
        OnClose?.Invoke(this, EventArgs.Empty);
    }
}
