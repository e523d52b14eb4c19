/*
 * Opens a stock-transfer detail page whose view model is the binding context set up by the XAML;
 * each constructor passes it an id and refresh callback, and the load handler then starts its
 * async initialisation.
 */
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Inventory;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory;

[XamlCompilation(XamlCompilationOptions.Compile)] 
public partial class StockTransferDetailPage : BasePage
{
    private readonly StockTransferDetailViewModel _viewmodel;

    // STOCK ID ILE ÇAĞRILDIĞINDA
    public StockTransferDetailPage(long id, Action refreshCallback = null)
	{
        InitializeComponent();

        // The cast works only after InitializeComponent has set BindingContext.
        _viewmodel = (StockTransferDetailViewModel)BindingContext;
        _viewmodel.StockId = id;
        _viewmodel.RefreshCallback = refreshCallback;
    }

    // STOCK DTO İLE ÇAĞRILDIĞINDA
    public StockTransferDetailPage(StockTransferInfoDto dto, Action refreshCallback = null) : this(dto?.Id ?? 0, refreshCallback)
    {
        // A null dto reaches here with id 0, and DetailDto becomes null.
        _viewmodel.DetailDto = dto;
    }

    /// <summary>
    /// SAYFA LOAD EVENTİ — ASENKRON İŞLEM BAŞLATAN METOT
    /// </summary>
    private async void HandlePageLoaded(object sender, EventArgs e)
    {
        await _viewmodel.InitializeAsync(null);
    }
}
