/*
 * Drives the form for entering or editing one key-account consumption record. Three item lists (my
 * enterprise, competitive, other) share the same title, price, monthly-consumption and photo item
 * instances, and setting CurrentBrandType swaps which list FillinItemsSource shows. Setting
 * ConsumptionInfo copies an existing record into a ConsumptionParam, switches the list by the
 * record's flags and lets each visible item back-fill itself. Init stores category and customer
 * and fetches dropdown options, which reach the view through SelectItemRequested. On commit every
 * visible item is validated, then writes into one shared parameter, which is sent as an update
 * when an id was given and as a create otherwise.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Request.Kv.Consumption;
using System.Collections.Specialized;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    /// <summary>
    /// Describes the operations for this type.
    /// </summary>
    public class FillinConsumptionViewModel : ViewModelBase
    {
        private BrandType _currentBrandType;
        private ConsumptionParam? _consumptionParam;
        private long? _consumptionId;
        private List<IFillinConsumptionItem> _myEnterpriseItems;
        private List<IFillinConsumptionItem> _competitiveItems;
        /// <summary>
        /// The price, consumption and photo items are the same instances in all three lists, so
        /// whatever state they hold carries across a brand-type switch.
        /// </summary>
        private PriceItem _priceItem = new();
        private ConsumptionMontlyItem _consumptionMontlyItem = new();
        private UploadPhotoItem _uploadPhotoItem = new();
        /// <summary>
        /// The "other" list uses free-text input items in place of the select items used by the two
        /// other lists.
        /// </summary>
        private List<IFillinConsumptionItem> _otherItems = new List<IFillinConsumptionItem>() { new InputBrandNameItem(), new InputProductNameItem(), new InputSpecificationsItem() };
        private BrandTypeItem _titleItem;
        /// <summary>
        /// 填写数据列表
        /// </summary>
        public ObservableRangeCollection<IFillinConsumptionItem> FillinItemsSource { get; } = new ObservableRangeCollection<IFillinConsumptionItem>();
        private IKaService _kaService;
        private long _categoryId;
        private long _customerId;
        private string? _categoryName;

        public Action<ConsumptionSelectItemDto>? SelectItemRequested
        {
            get;set;
        }

        public Action? CommitSucceed
        {
            get;
            set;
        }

        public FillinConsumptionViewModel()
        {
            // Each select item gets this view model and the brand type it serves, so the two lists
            // hold separate brand, product and specification items.
            _competitiveItems = new List<IFillinConsumptionItem>() { new SelectBrandNameItem(this, BrandType.Competitive), new SelectProductNameItem(this, BrandType.Competitive), new SelectSpecificationsItem(this, BrandType.Competitive) };
            _myEnterpriseItems = new List<IFillinConsumptionItem>() { new SelectBrandNameItem(this, BrandType.MyEnterprise), new SelectProductNameItem(this, BrandType.MyEnterprise), new SelectSpecificationsItem(this, BrandType.MyEnterprise) };
            _titleItem = new BrandTypeItem(this);
            // The one title item is put first in every list, so it heads the form whichever brand
            // type is shown.
            _myEnterpriseItems.Insert(0, _titleItem);
            _competitiveItems.Insert(0, _titleItem);
            _otherItems.Insert(0, _titleItem);
            // 插入价格、消耗量和上传照片组件
            _myEnterpriseItems.Add(_priceItem);
            _myEnterpriseItems.Add(_consumptionMontlyItem);
            _myEnterpriseItems.Add(_uploadPhotoItem);
            _competitiveItems.Add(_priceItem);
            _competitiveItems.Add(_consumptionMontlyItem);
            _competitiveItems.Add(_uploadPhotoItem);
            _otherItems.Add(_priceItem);
            _otherItems.Add(_consumptionMontlyItem);
            _otherItems.Add(_uploadPhotoItem);
            _kaService = GetService<IKaService>();
            // Assigned through the property rather than the field so that FillinItemsSource is
            // filled at construction; otherwise the form would start empty.
            CurrentBrandType = BrandType.MyEnterprise;
        }

        public BrandType CurrentBrandType
        {
            get
            {
                return _currentBrandType;
            }
            set
            {
                _currentBrandType = value;
                // The collection is cleared and refilled on every set, even when the value does
                // not change; a value outside the three cases leaves it empty.
                if (FillinItemsSource.Count > 0)
                {
                    FillinItemsSource.Clear();
                }
                switch (value)
                {
                    case BrandType.MyEnterprise: FillinItemsSource.AddRange(_myEnterpriseItems, NotifyCollectionChangedAction.Add); break;
                    case BrandType.Competitive: FillinItemsSource.AddRange(_competitiveItems, NotifyCollectionChangedAction.Add); break;
                    case BrandType.Other: FillinItemsSource.AddRange(_otherItems, NotifyCollectionChangedAction.Add); break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// True only after ConsumptionInfo was set with a non-null value, which switches commit
        /// from create to update.
        /// </summary>
        public bool IsUpdate => _consumptionId.HasValue;

        public ConsumptionInfoDto ConsumptionInfo
        {

            // Write-only; a null value is ignored and keeps any earlier state. The
            // ConsumptionParam setter, with its list switch and back-fill, runs before
            // _consumptionId is stored.
            set
            {
                if (value != null)
                {
                    ConsumptionParam = new ConsumptionParam()
                    {
                        Id = value.Id,
                        CustId = value.CustId,
                        CategoryId = value.CategoryId,
                        CategoryName = value.CategoryName,
                        BrandId = value.BrandId,
                        BrandName = value.BrandName,
                        KCProductId = value.KCProductId,
                        KCProductName = value.KCProductName,
                        SpecificationId = value.SpecificationId,
                        SpecificationName = value.SpecificationName,
                        IsCompetitive = value.IsCompetitive,
                        IsOther = value.IsOther,
                        Price = value.Price,
                        MConsumption = value.MConsumption,
                        KaCompetitiveSurveyPhotoListDtos = value.KaCompetitiveSurveyPhotoListDtos
                    };
                    _consumptionId = value.Id;
                }
            }
        }

        private ConsumptionParam? ConsumptionParam
        {
            get
            {
                return _consumptionParam;
            }
            set
            {
                _consumptionParam = value;
                if (value != null)
                {
                    // IsCompetitive wins when both flags are set; when neither is set the current
                    // brand type is kept, which is MyEnterprise unless it was changed earlier.
                    if (value.IsCompetitive)
                    {
                        CurrentBrandType = BrandType.Competitive;
                    } else if (value.IsOther)
                    {
                        CurrentBrandType = BrandType.Other;
                    }
                    // Only items in the list now shown are back-filled; the shared price,
                    // consumption and photo items are filled whichever list that is.
                    foreach (var fillinConsumptionItem in FillinItemsSource)
                    {
                        fillinConsumptionItem.BackFillConsumption(value);
                    }
                }
            }
        }

        /// <summary>
        /// A null categoryId leaves _categoryId at its earlier value (0 by default), yet the
        /// dropdown query still runs with null.
        /// </summary>
        public void Init(long? categoryId, long customerId, string? categoryName)
        {
            if (categoryId != null)
            {
                _categoryId = categoryId.Value;
            }
            _categoryName = categoryName;
            _customerId = customerId;
            // 加载下拉框
            QuerySelectItemsAsync(categoryId);
        }

        /// <summary>
        /// async void, so Init returns before the options arrive; failures are only tracked, and
        /// without a SelectItemRequested handler the result is dropped.
        /// </summary>
        public async void QuerySelectItemsAsync(long? categoryId)
        {
            try
            {
                var itemDto = await _kaService.QueryConsumptionSelectItemAsync(new ConsumptionSelectItemParam()
                {
                    CategoryId = categoryId
                });
                SelectItemRequested?.Invoke(itemDto);
            } catch(Exception e)
            {
                e.Track();
            }
        }

        protected override async void OnCommitClick()
        {
            // Items are checked in display order and the first one that is not filled stops the
            // commit with its own message.
            foreach (var fillinConsumptionItem in FillinItemsSource)
            {
                // 验证必填
                var result = fillinConsumptionItem.CheckFilled();
                if (!result)
                {
                    DialogService.Toast(fillinConsumptionItem.MustInputMessage);
                    return;
                }
            }

            // When editing, the back-filled parameter is reused and changed in place; for a new
            // record only category and customer from Init are preset, and the items fill in the
            // rest.
            var param = ConsumptionParam ?? new ConsumptionParam
            {
                CategoryId = _categoryId,
                CustId = _customerId,
                CategoryName = _categoryName
            };
            try
            {
                // The catch does not rethrow, so HideLoading at the end runs after both success
                // and failure; on success it runs after the page has been popped.
                DialogService.ShowLoading(message: "正在提交，请稍后...");
                // 创建或者更新关键消费品
                foreach (var fillinConsumptionItem in FillinItemsSource)
                {
                    // Items are awaited one by one, so photo uploads finish and write their
                    // results into param before the service call below.
                    await fillinConsumptionItem.CreateOrUpdateConsumption(param);
                }
                if (IsUpdate)
                {
                    // IsUpdate has already ensured _consumptionId has a value.
                    await _kaService.UpdateConsumptionAsync(_consumptionId!.Value, param);
                } else
                {
                    await _kaService.CreateConsumptionAsync(param);
                }
                CommitSucceed?.Invoke();
                await NavigationHelper.PopPageAsync();
            } catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            DialogService.HideLoading();
        }
    }
}
