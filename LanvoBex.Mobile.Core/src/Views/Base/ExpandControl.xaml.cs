/*
 * A Frame whose content comes from compiled XAML, exposing a bindable IsExpand flag that bindings
 * can set.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Base
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ExpandControl : Frame
  {
    /// <summary>
    /// By default, bindings update this value from their source only, one way.
    /// </summary>
    public static readonly BindableProperty IsExpandProperty = BindableProperty.Create(
          nameof(IsExpand),
          typeof(bool),
          typeof(ExpandControl),
          null,
          BindingMode.OneWay,
         null,
         null);
    public bool IsExpand
    {
      get
      {
        return (bool)GetValue(IsExpandProperty);
      }
      set
      {
        SetValue(IsExpandProperty, value);

      }
    }

    public ExpandControl()
    {
      // Builds the XAML-defined children, so they exist only after this call.
      InitializeComponent();

    }
  }
}
