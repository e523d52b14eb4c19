/*
 * Builds the hotel sales-volume entry form for one customer as a list of mixed rows, then submits
 * it with photos. Init stores the customer Id, turns off further paging, sets the camera photo
 * watermark and starts a refresh. LoadDataAsync then fetches the write fields and groups them by
 * channel type. It emits the restaurant group first as a three-column table, followed by every
 * other group as a header plus single-volume rows. The editable rows hold user input as text,
 * parse it and floor it to two decimals, keeping a number that OnCommitClick validates and turns
 * into SaleInfoField entries after uploading the photos.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer.Potential;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Kv.OriginalResult;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.Hotel
{
    /// <summary>
    /// Items are ISaleVolumeItem rows told apart by ItemType; only RestruantItem and OtherItem
    /// carry input.
    /// </summary>
    public class FillinHotelSalesVolumeViewModel : BaseListPagingViewModel<ISaleVolumeItem>
    {
        IKaService _kaService;

        long _customerId;

        /// <summary>
        /// Its Option is only filled in by Init, so photo taking relies on Init having run.
        /// </summary>
        public CustomerPhotoViewModel PhotoViewModel { get; } = new CustomerPhotoViewModel() { Location = true };

        public FillinHotelSalesVolumeViewModel()
        {
            _kaService = GetService<IKaService>();

            // Filling is allowed by default, so Init skips the callback unless a caller sets
            // AllowFillin to false first.
            AllowFillin = true;
        }

        /// <summary>
        /// Consulted by Init only when AllowFillin is false. Returning false stops Init before
        /// anything is loaded, while a null callback lets Init continue.
        /// </summary>
        public Func<Task<bool>> DisallowFillinSaleVolumeCallback { get; set; }

        bool _allowFillin;
        public bool AllowFillin
        {
            get => _allowFillin;
            set => SetProperty(ref _allowFillin, value);
        }

        /// <summary>
        /// AllowFillin and the callback must be set before this is called. customerName is captured
        /// by the watermark lambda, while CurrentName is read each time the watermark is built.
        /// </summary>
        public async void Init(long customerId, string customerName)
        {
            if (!AllowFillin)
            {
                if (DisallowFillinSaleVolumeCallback != null)
                {
                    if (!await DisallowFillinSaleVolumeCallback.Invoke())
                    {
                        return;
                    }
                }
            }

            _customerId = customerId;

            // The service returns the whole form in one response, so loading beyond the first page
            // is switched off.
            SetForbiddenLoadMore();

            #region SaleVolumePhotoInit

            PhotoViewModel.Option = new PhotoOption()
            {
                PhotoSource = PhotoSource.FromCamera,
                WaterContents = () => new[] { CurrentName, customerName, "销量照片" },
            };
            #endregion

            // Not awaited; the list fills when LoadDataAsync completes.
            RefreshAsync();
        }

        /// <summary>
        /// pageNumber is unused because the whole form comes back at once. Photos in the response
        /// are pushed into PhotoViewModel as a side effect of loading.
        /// </summary>
        protected override async Task<List<ISaleVolumeItem>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var data = await _kaService.GetHotelSaleInfoWriteFieldsAsync(_customerId).ContinueWith(task =>
            {
                OriginalSaleWriteFieldDto result = task.Result;

                // Groups keep the order in which channel types first appear in KACustSales.
                var group = result.KACustSales.GroupBy(item => item.ProdChannelType);

                // Each group is classified by its first element; SingleOrDefault expects at most
                // one restaurant group.
                var restruantGroup = group.SingleOrDefault(item => IsRestruant(item.ElementAt(0)));

                var items = new List<ISaleVolumeItem>();

                // Example: restaurant products A and B plus another channel's product C give
                // Header, TableHeader, A, B, Header, C. The restaurant block comes first whatever
                // its position in the response.
                if (restruantGroup != null && restruantGroup.Any())
                {
                    //Header
                    items.Add(new HeaderItem(restruantGroup.ElementAt(0).ProdChannelTypeName));
                    //table title
                    items.Add(new TableHeaderItem(Resource.TextProduct, Resource.TextTotalVolume, Resource.TextProductVolume));
                    //table
                    items.AddRange(restruantGroup.Select(item => new RestruantItem(item)));
                }

                // The restaurant group was emitted above and is skipped here. Other groups get a
                // header but no table header.
                foreach (var item in group)
                {
                    if (IsRestruant(item.ElementAt(0)))
                    {
                        continue;
                    }

                    //Header
                    items.Add(new HeaderItem(item.ElementAt(0).ProdChannelTypeName));

                    //Lists
                    items.AddRange(item.Select(child => new OtherItem(child)));
                }
                // A tuple carries the photos out of the continuation alongside the rows.
                return (result.Photos, items);
            });

            PhotoViewModel.AddPhotoFromItem(data.Photos);

            return data.items;
        }

        /// <summary>
        /// True only when ProdChannelType is non-empty and parses to CooperationProductType.餐饮店;
        /// Enum.TryParse also accepts the enum's numeric text.
        /// </summary>
        bool IsRestruant(OriginalSaleWriteField salesInfo)
        {
            return !string.IsNullOrEmpty(salesInfo.ProdChannelType) && Enum.TryParse(salesInfo.ProdChannelType, out CooperationProductType type) && type == CooperationProductType.餐饮店;
        }

        /// <summary>
        /// Order matters: validate, upload photos, commit with the uploaded photo data, then close
        /// the page. Any exception in these steps shows a toast and leaves the page open with the
        /// input kept.
        /// </summary>
        protected override async void OnCommitClick()
        {
            if (!CheckFilled())
            {
                //有殓的时候已经提示了错误信息
                return;
            }

            try
            {
                DialogService.ShowLoading();

                var photos = await PhotoViewModel.UploadAndGetReturnData();

                var param = GenerateCommitParam(photos);

                await _kaService.AddHotelSalesWriteAsync(param, _customerId);

                DialogService.Toast("提交成功");

                await NavigationHelper.PopPageAsync();
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }

            // Reached after both success and failure, so the loading dialog is hidden in either
            // case.
            DialogService.HideLoading();
        }

        /// <summary>
        /// Requires at least one photo and stops at the first negative volume, naming its product
        /// in the toast. Empty volumes pass and are sent as 0 by GenerateCommitParam.
        /// </summary>
        bool CheckFilled()
        {
            if (!PhotoViewModel.PhotoItems.Any())
            {
                DialogService.Toast("请至少添加一张照片");
                return false;
            }

            foreach (var item in ItemsSource)
            {
                if (item is RestruantItem restruant)
                {
                    if (restruant.TotalSaleVolume.HasValue)
                    {
                        if (restruant.TotalSaleVolume.Value < 0)
                        {
                            DialogService.Toast($"{restruant.ProductName} 总用量小于0");
                            return false;
                        }
                    }
                    if (restruant.ProductSaleVolume.HasValue)
                    {
                        if (restruant.ProductSaleVolume.Value < 0)
                        {
                            DialogService.Toast($"{restruant.ProductName} 我司用量小于0");
                            return false;
                        }
                    }
                }

                if (item is OtherItem other)
                {
                    if (other.SaleVolume.HasValue)
                    {
                        if (other.SaleVolume.Value < 0)
                        {
                            DialogService.Toast($"{other.ProductName} 用量小于0");
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Restaurant rows are added before other rows, each converted by its own
        /// GenerateSalesVolumeParam. Header and table header rows carry no data and are left out.
        /// </summary>
        SaleInfoDto GenerateCommitParam(List<CustomerPhotoDto> uploadPhotos)
        {
            var list = new List<SaleInfoField>();

            var restruantData = ItemsSource.Where(item => item.ItemType == SaleVolumeItemType.Restruant)?.Cast<RestruantItem>()?.Select(item => item.GenerateSalesVolumeParam());

            if (restruantData != null)
                list.AddRange(restruantData);

            var otherData = ItemsSource.Where(item => item.ItemType == SaleVolumeItemType.Other)?.Cast<OtherItem>()?.Select(item => item.GenerateSalesVolumeParam());

            if (otherData != null)
                list.AddRange(otherData);


            return new SaleInfoDto()
            {
                Photos = uploadPhotos,
                DynamicFieldsInfo = list
            };
        }
    }

    /// <summary>
    /// Read-only row showing a channel type name above its group.
    /// </summary>
    public class HeaderItem : ISaleVolumeItem
    {
        public HeaderItem(string title)
        {
            Title = title;
        }

        public SaleVolumeItemType ItemType => SaleVolumeItemType.Head;

        public string Title { get; }
    }

    /// <summary>
    /// Column captions for the restaurant table; LoadDataAsync passes product, total volume and
    /// product volume in that order.
    /// </summary>
    public class TableHeaderItem : ISaleVolumeItem
    {
        public TableHeaderItem(string column1, string column2, string column3)
        {
            Column1Text = column1;
            Column2Text = column2;
            Column3Text = column3;
        }

        public SaleVolumeItemType ItemType => SaleVolumeItemType.TableHeader;

        public string Column1Text { get; }

        public string Column2Text { get; }

        public string Column3Text { get; }
    }

    /// <summary>
    /// Editable row for a non-restaurant product with a single volume; the setter keeps the input
    /// text and SaleVolume in step.
    /// </summary>
    public class OtherItem : ViewModelBase, ISaleVolumeItem
    {
        public OtherItem(OriginalSaleWriteField originalDto)
        {
            // Assigned through the setter, so the server value is parsed and floored like user
            // input.
            SaleVolumeText = originalDto?.SalesVolume?.ToString();
            UnitText = originalDto?.UnitName;
            ProductName = originalDto?.Name;
            _productCode = originalDto?.Code;
        }

        public SaleVolumeItemType ItemType => SaleVolumeItemType.Other;

        public string ProductName { get; }

        string _saleVolumeText = null;
        const string VolumeFormat = "#0.##";
        /// <summary>
        /// Matches a dot followed by at least two digits anywhere in the text, so a value with one
        /// decimal place is left as typed.
        /// </summary>
        const string DoublePattern = "\\d*\\.\\d\\d+";
        public string SaleVolumeText
        {
            get => _saleVolumeText;
            set
            {
                // Every branch raises PropertyChanged for the text, even on rejection, so the
                // bound entry is reset to the stored value.
                if (!string.IsNullOrEmpty(value))
                {
                    // Unparseable text clears both the text and the number and shows a toast.
                    if (!double.TryParse(value, out double doubleValue))
                    {
                        _saleVolumeText = null;
                        SaleVolume = null;
                        DialogService.Toast("请输入整数或小数");
                        RaisePropertyChanged(nameof(SaleVolumeText));
                        return;
                    }

                    if (doubleValue < 0)
                    {
                        _saleVolumeText = null;
                        SaleVolume = null;
                        DialogService.Toast("请输入大于0的数");
                        RaisePropertyChanged(nameof(SaleVolumeText));
                        return;
                    }

                    // Example: "3.456" matches; 345.6 floors to 345, which divided by 100 gives
                    // 3.45, shown as "3.45". "2.50" becomes "2.5" because the format drops
                    // trailing zeros, while "3.4" does not match and is kept as typed.
                    if (Regex.IsMatch(value, DoublePattern))
                    {
                        _saleVolumeText = (Math.Floor((decimal)doubleValue * 100) / 100).ToString(VolumeFormat);
                    }
                    else
                    {
                        _saleVolumeText = value;
                    }

                    RaisePropertyChanged(nameof(SaleVolumeText));
                    SaleVolume = doubleValue;
                }
                else
                {
                    // Empty or null text clears the number, which is later sent as 0.
                    _saleVolumeText = null;
                    SaleVolume = null;
                    RaisePropertyChanged(nameof(SaleVolumeText));
                }
            }
        }

        public double? SaleVolume { get; set; }

        public string UnitText { get; }

        string _productCode;

        /// <summary>
        /// A missing volume is sent as 0.
        /// </summary>
        public SaleInfoField GenerateSalesVolumeParam()
        {
            return new SaleInfoField()
            {
                FieldTitle = ProductName,
                FieldName = _productCode,
                SalesVolume = SaleVolume ?? 0,
                UnitName = UnitText
            };
        }
    }

    /// <summary>
    /// Editable restaurant row with two volumes, a total and the product's own, each parsed,
    /// rejected and floored by the same rules as OtherItem.
    /// </summary>
    public class RestruantItem : ViewModelBase, ISaleVolumeItem
    {
        public RestruantItem(OriginalSaleWriteField originalDto)
        {
            // Both values come from the server through the setters, so they are floored on load as
            // well.
            TotalSaleVolumeText = originalDto?.SalesVolume?.ToString();
            ProductSaleVolumeText = originalDto?.ProdVolume?.ToString();
            UnitText = originalDto?.UnitName;
            ProductName = originalDto?.Name;
            _productCode = originalDto?.Code;
        }

        public SaleVolumeItemType ItemType => SaleVolumeItemType.Restruant;

        string _totalSaleVolumeText;
        const string VolumeFormat = "#0.##";
        const string DoublePattern = "\\d*\\.\\d\\d+";
        public string TotalSaleVolumeText
        {
            get => _totalSaleVolumeText;
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (!double.TryParse(value, out double doubleValue))
                    {
                        _totalSaleVolumeText = null;
                        TotalSaleVolume = null;
                        DialogService.Toast("请输入整数或小数");
                        RaisePropertyChanged(nameof(TotalSaleVolumeText));
                        return;
                    }

                    if (doubleValue < 0)
                    {
                        _totalSaleVolumeText = null;
                        TotalSaleVolume = null;
                        DialogService.Toast("请输入大于0的数");
                        RaisePropertyChanged(nameof(TotalSaleVolumeText));
                        return;
                    }

                    if (Regex.IsMatch(value, DoublePattern))
                    {
                        // The floored number replaces the parsed one, so TotalSaleVolume matches
                        // the shown text; for example, 7.899 is stored as 7.89.
                        doubleValue = (double)(Math.Floor((decimal)doubleValue * 100) / 100);
                        _totalSaleVolumeText = doubleValue.ToString(VolumeFormat);
                    }
                    else
                    {
                        _totalSaleVolumeText = value;
                    }

                    RaisePropertyChanged(nameof(TotalSaleVolumeText));
                    TotalSaleVolume = doubleValue;
                }
                else
                {
                    _totalSaleVolumeText = null;
                    TotalSaleVolume = null;
                    RaisePropertyChanged(nameof(TotalSaleVolumeText));
                }
            }
        }

        public double? TotalSaleVolume { get; set; }

        string _productSaleVolumeText;
        public string ProductSaleVolumeText
        {
            get => _productSaleVolumeText;
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (!double.TryParse(value, out double doubleValue))
                    {
                        _productSaleVolumeText = null;
                        ProductSaleVolume = null;
                        DialogService.Toast("请输入整数或小数");
                        RaisePropertyChanged(nameof(ProductSaleVolumeText));
                        return;
                    }

                    if (doubleValue < 0)
                    {
                        _productSaleVolumeText = null;
                        ProductSaleVolume = null;
                        DialogService.Toast("请输入大于0的数");
                        RaisePropertyChanged(nameof(ProductSaleVolumeText));
                        return;
                    }

                    if (Regex.IsMatch(value, DoublePattern))
                    {
                        // Same flooring as the total: 0.129 becomes 0.12 in both the text and
                        // ProductSaleVolume.
                        doubleValue = (double)(Math.Floor((decimal)doubleValue * 100) / 100);
                        _productSaleVolumeText = doubleValue.ToString(VolumeFormat);
                    }
                    else
                    {
                        _productSaleVolumeText = value;
                    }

                    RaisePropertyChanged(nameof(ProductSaleVolumeText));
                    ProductSaleVolume = doubleValue;
                }
                else
                {
                    _productSaleVolumeText = null;
                    ProductSaleVolume = null;
                    RaisePropertyChanged(nameof(ProductSaleVolumeText));
                }
            }
        }

        public double? ProductSaleVolume { get; set; }

        public string UnitText { get; }

        public string ProductName { get; }

        string _productCode;

        /// <summary>
        /// The total goes to SalesVolume and the product's own volume to ProdVolume, each sent as 0
        /// when left empty.
        /// </summary>
        public SaleInfoField GenerateSalesVolumeParam()
        {
            return new SaleInfoField()
            {
                FieldTitle = ProductName,
                FieldName = _productCode,
                SalesVolume = TotalSaleVolume ?? 0,
                ProdVolume = ProductSaleVolume ?? 0,
                UnitName = UnitText
            };
        }
    }
}
