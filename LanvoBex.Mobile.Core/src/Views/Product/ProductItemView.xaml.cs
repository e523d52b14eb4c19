/*
 * Shows one product item in a StackLayout whose bindings follow BindingContext, set from the
 * ViewModel property or unwrapped from a ProductItem to its Product. Child focus events are
 * re-raised through FocusChanged, and tapping the name runs the promotion command.
 */
using System;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ProductItemView : StackLayout
{
    public event EventHandler<FocusEventArgs> FocusChanged;

    /// <summary>
    /// Assigning ViewModel replaces BindingContext, so the XAML bindings switch to the new view
    /// model.
    /// </summary>
    public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel), typeof(ProductItemViewModel), typeof(ProductItemView), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, old, neo) =>
    {
        ((ProductItemView) bindable).BindingContext = neo;
    }
    );

    public ProductItemView()
    {
        InitializeComponent();
    }

    public ProductItemViewModel ViewModel
    {
        get => (ProductItemViewModel) GetValue(ViewModelProperty);
        set => SetValue(ViewModelProperty, value);
    }

    /// <summary>
    /// Binding Context 变动事件
    /// 绑定上下文为 ProductItem 时，改为绑定其中的 Product
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        // Reassigning BindingContext re-enters this method with the Product, so the base handler
        // runs once, for the unwrapped value only.
        if (BindingContext is ProductItem productItem)
        {
            BindingContext = productItem.Product;
            return;
        }
        base.OnBindingContextChanged();
    }
    
    protected override void OnPropertyChanged(string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    private void OnElementFocused(object sender, FocusEventArgs e)
    {
        // Listeners get this view as sender instead of the inner element.
        FocusChanged?.Invoke(this, e);
    }

    /// <summary>
    /// 点击名称拉起促销
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnNameTapped(object sender, EventArgs e)
    {
        // Any other context type makes the tap do nothing.
        if (BindingContext is BaseProductItemModel viewModel)
        {
            viewModel.PromotionClickCommand.Execute(null);
        }
    }
}
