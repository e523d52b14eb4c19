/*
 * Defines the rows of a consumption entry form, each implementing IFillinConsumptionItem:
 * BackFillConsumption copies a ConsumptionParam's fields into the row, and
 * CreateOrUpdateConsumption writes the row's value back. BrandTypeItem chooses among the
 * MyEnterprise, Competitive and Other brand types and reports the choice to
 * FillinConsumptionViewModel.CurrentBrandType. Brand, product and specification each have a picker
 * variant and a free-text variant. The picker's option list is refreshed from the parent's
 * SelectItemRequested event and filtered by brand type. Price and monthly volume parse their text
 * in CheckFilled and save that parsed number.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    /// <summary>
    /// Single-choice row over the three BrandType values. The constructor selects the option
    /// matching parent.CurrentBrandType, or falls back to the first option (MyEnterprise) if none
    /// matches.
    /// </summary>
    public class BrandTypeItem : MultiSectionsItem<BrandItemSelectItem>, IFillinConsumptionItem
    {
        private FillinConsumptionViewModel _parent;
        private BrandItemSelectItem _currentItem;
        public BrandTypeItem(FillinConsumptionViewModel parent) : base("品牌类型")
        {
            MustInput = true;
            _parent = parent;
            ItemsSource = new List<BrandItemSelectItem>
            {
                new BrandItemSelectItem(BrandType.MyEnterprise){ Text="我司" },
                new BrandItemSelectItem(BrandType.Competitive){ Text="竞品" },
                new BrandItemSelectItem(BrandType.Other){ Text="其他" }
            };
            _currentItem = ItemsSource.Where(item => item.BrandType == parent.CurrentBrandType).FirstOrDefault();
            if (_currentItem == null)
                _currentItem = ItemsSource.FirstOrDefault();
            _currentItem.IsSelected = true;
        }

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            // IsCompetitive is tested first, so a param with both IsCompetitive and IsOther true
            // shows as Competitive; with both false it shows as MyEnterprise.
            BrandType brandType;
            if (consumptionParam.IsCompetitive)
                brandType = BrandType.Competitive;
            else if (consumptionParam.IsOther)
                brandType = BrandType.Other;
            else
                brandType = BrandType.MyEnterprise;
            // Clears every other option and records the match as _currentItem, so later clicks are
            // compared against the back-filled choice.
            foreach (var item in ItemsSource)
            {
                if (item.BrandType == brandType)
                {
                    item.IsSelected = true;
                    _currentItem = item;
                }
                else
                    item.IsSelected = false;
            }
        }

        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            // Reads the choice from the options' IsSelected flags rather than _currentItem. Each
            // case sets both flags, so at most one of IsCompetitive and IsOther ends up true, and
            // MyEnterprise is encoded as both false.
            switch (ItemsSource.Where(item => item.IsSelected).FirstOrDefault().BrandType)
            {
                case BrandType.Competitive:
                    consumptionParam.IsCompetitive = true;
                    consumptionParam.IsOther = false;
                    break;
                case BrandType.Other:
                    consumptionParam.IsOther = true;
                    consumptionParam.IsCompetitive = false;
                    break;
                default:
                    consumptionParam.IsOther = false;
                    consumptionParam.IsCompetitive = false;
                    break;
            }
            return Task.CompletedTask;
        }

        protected override void OnItemClicked(BrandItemSelectItem item)
        {
            // Clicking the option already selected does nothing, so a click can't clear the
            // selection. A new choice deselects the old one and is pushed to the parent's
            // CurrentBrandType.
            if (item != _currentItem)
            {
                if (_currentItem != null)
                    _currentItem.IsSelected = false;
                item.IsSelected = true;
                _parent.CurrentBrandType = item.BrandType;
                _currentItem = item;
            }
        }
    }

    /// <summary>
    /// Selectable option carrying the BrandType it stands for, fixed at construction.
    /// </summary>
    public class BrandItemSelectItem : MultiOptionsItem
    {
        public BrandItemSelectItem(BrandType brandType)
        {
            BrandType = brandType;
        }

        public BrandType BrandType { get; }
    }

    /// <summary>
    /// Brand picker row. SelectId holds the chosen brand's id and Content holds its name.
    /// </summary>
    public class SelectBrandNameItem : SelectorItem, IFillinConsumptionItem
    {
        private FillinConsumptionViewModel _parent;
        private List<ConsumptionSelectItem> _brandItems;
        private BrandType _brandType;

        public SelectBrandNameItem(FillinConsumptionViewModel parent, BrandType brandType) : base("品牌名称")
        {
            _brandType = brandType;
            MustInput = true;
            _parent = parent;
            PlaceHolder = "请选择品牌";
            // Each SelectItemRequested replaces the option list: a Competitive row keeps only
            // brands flagged IsCompetitive, while MyEnterprise and Other rows keep the rest. A
            // null payload or null brand list leaves _brandItems null, as it also is before the
            // first event.
            parent.SelectItemRequested += selectItem =>
            {
                if (brandType == BrandType.Competitive)
                    _brandItems = selectItem?.BrandListViewDtos?.Where(brand => brand.IsCompetitive).ToList();
                else
                    _brandItems = selectItem?.BrandListViewDtos?.Where(brand => !brand.IsCompetitive).ToList();
            };
        }

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            SelectId = consumptionParam.BrandId;
            Content = consumptionParam.BrandName;
        }

        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            consumptionParam.BrandName = Content;
            consumptionParam.BrandId = SelectId;
            return Task.CompletedTask;
        }

        protected override async void OnItemClick()
        {
            // Opens a searchable single-select popup over the current filtered list, passing
            // SelectId as the current choice; the callback copies the picked option's Id and Name
            // into the row.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectConsumptionSelectItemViewModel(_brandItems, SelectId)
            {
                SelectCallback = result =>
                {
                    SelectId = result.Id;
                    Content = result.Name;
                },
                SelectTitle = "品牌选择",
                ShowSearchBar = true,
                SearchPlaceHolder = "请输入品牌名称"
            }));
        }
    }

    /// <summary>
    /// Free-text alternative to the brand picker. Only BrandName is read and written, so BrandId in
    /// the param is left as it was.
    /// </summary>
    public class InputBrandNameItem : InputEntryItem, IFillinConsumptionItem
    {
        public InputBrandNameItem() : base("品牌名称")
        {
            MustInput = true;
            PlaceHolder = "请输入品牌名称";
        }

        public override Keyboard Keyboard => Keyboard.Text;

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            Content = consumptionParam.BrandName;
        }

        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            consumptionParam.BrandName = Content;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Product picker built like the brand picker, reading ProductListViewDtos from the event
    /// payload and storing KCProductId and KCProductName.
    /// </summary>
    public class SelectProductNameItem : SelectorItem, IFillinConsumptionItem
    {
        private FillinConsumptionViewModel _parent;
        private List<ConsumptionSelectItem> _proudctItems;
        private BrandType _brandType;

        public SelectProductNameItem(FillinConsumptionViewModel parent, BrandType brandType) : base("产品名称")
        {
            _brandType = brandType;
            MustInput = true;
            _parent = parent;
            PlaceHolder = "请选择产品";
            // Same filtering rule as the brand list: only the Competitive type keeps products
            // flagged IsCompetitive. A null payload or list leaves _proudctItems null.
            parent.SelectItemRequested += selectItem =>
            {
                if (brandType == BrandType.Competitive)
                    _proudctItems = selectItem?.ProductListViewDtos?.Where(product => product.IsCompetitive).ToList();
                else
                    _proudctItems = selectItem?.ProductListViewDtos?.Where(product => !product.IsCompetitive).ToList();
            };
        }

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            SelectId = consumptionParam.KCProductId;
            Content = consumptionParam.KCProductName;
        }

        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            consumptionParam.KCProductName = Content;
            consumptionParam.KCProductId = SelectId;
            return Task.CompletedTask;
        }
        protected override async void OnItemClick()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectConsumptionSelectItemViewModel(_proudctItems, SelectId)
            {
                SelectCallback = result =>
                {
                    SelectId = result.Id;
                    Content = result.Name;
                },
                SelectTitle = "产品选择",
                ShowSearchBar = true,
                SearchPlaceHolder = "请输入品牌名称"
            }));
        }
    }

    /// <summary>
    /// Free-text product row. It writes KCProductName only and leaves KCProductId untouched.
    /// </summary>
    public class InputProductNameItem : InputEntryItem, IFillinConsumptionItem
    {
        public InputProductNameItem() : base("产品名称")
        {
            MustInput = true;
            PlaceHolder = "请输入产品名称";
        }

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            Content = consumptionParam.KCProductName;
        }

        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            consumptionParam.KCProductName = Content;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Specification picker built like the brand and product pickers, over
    /// SpecificationListViewDtos, storing SpecificationId and SpecificationName.
    /// </summary>
    public class SelectSpecificationsItem : SelectorItem, IFillinConsumptionItem
    {
        private FillinConsumptionViewModel _parent;
        private List<ConsumptionSelectItem> _specifications;
        private BrandType _brandType;

        public SelectSpecificationsItem(FillinConsumptionViewModel parent, BrandType brandType) : base("规格")
        {
            _brandType = brandType;
            MustInput = true;
            _parent = parent;
            PlaceHolder = "请选择规格";
            MustInput = true;
            // Replaces _specifications on each SelectItemRequested, keeping IsCompetitive entries
            // only for the Competitive type. A null specification list gives a null option list.
            parent.SelectItemRequested += selectItem =>
            {
                if (_brandType == BrandType.Competitive)
                    _specifications = selectItem.SpecificationListViewDtos?.Where(sepecification => sepecification.IsCompetitive).ToList();
                else
                    _specifications = selectItem.SpecificationListViewDtos?.Where(sepecification => !sepecification.IsCompetitive).ToList();
            };
        }

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            SelectId = consumptionParam.SpecificationId;
            Content = consumptionParam.SpecificationName;
        }

        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            consumptionParam.SpecificationId = SelectId;
            consumptionParam.SpecificationName = Content;
            return Task.CompletedTask;
        }

        protected override async void OnItemClick()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectConsumptionSelectItemViewModel(_specifications, SelectId)
            {
                SelectCallback = result =>
                {
                    SelectId = result.Id;
                    Content = result.Name;
                },
                SelectTitle = "规格选择",
                ShowSearchBar = true,
                SearchPlaceHolder = "请输入品牌名称"
            }));
        }
    }

    /// <summary>
    /// Free-text specification row that writes SpecificationName only.
    /// </summary>
    public class InputSpecificationsItem : InputEntryItem, IFillinConsumptionItem
    {
        public InputSpecificationsItem() : base("规格")
        {
            PlaceHolder = "请输入规格";
            MustInput = true;
        }

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            Content = consumptionParam.SpecificationName;
        }

        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            consumptionParam.SpecificationName = Content;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Unit price in yuan; the value saved is the one parsed during CheckFilled, not re-read from
    /// Content.
    /// </summary>
    public class PriceItem : InputEntryItem, IFillinConsumptionItem
    {
        private double _price;

        public PriceItem() : base("价格")
        {
            MustInput = true;
            PlaceHolder = "请输入价格";
            UnitText = "元";
        }

        public override Keyboard Keyboard => Keyboard.Numeric;

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            // A null Price leaves both _price and Content unchanged. Otherwise the text is shown
            // with two decimals, e.g. 12.5 becomes "12.50" and 0.5 becomes "0.50".
            if (consumptionParam.Price.HasValue)
            {
                _price = consumptionParam.Price.Value;
                Content = _price.ToString("#0.00");
            }
        }

        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            // Writes _price as last set by CheckFilled or back-fill, so CheckFilled must run before
            // this for typed input to be saved.
            consumptionParam.Price = _price;
            return Task.CompletedTask;
        }

        public override string MustInputMessage => "请输入正确的价格";

        /// <summary>
        /// base.CheckFilled() runs first and short-circuits, so when it fails _price keeps its
        /// earlier value. Otherwise TryParse decides: "12.5" stores 12.5 and returns true, while
        /// "abc" sets _price to 0 and returns false.
        /// </summary>
        public override bool CheckFilled()
        {
            return base.CheckFilled() && double.TryParse(Content, out _price);
        }
    }

    /// <summary>
    /// Monthly volume in tonnes; like the price, the saved number comes from the parse in
    /// CheckFilled.
    /// </summary>
    public class ConsumptionMontlyItem : InputEntryItem, IFillinConsumptionItem
    {
        private double _consumptionMontly;

        public ConsumptionMontlyItem() : base("月用量")
        {
            PlaceHolder = "请输入月用量";
            MustInput = true;
            UnitText = "吨";
        }

        public override Keyboard Keyboard => Keyboard.Numeric;

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            // A null MConsumption leaves the row untouched. Otherwise three decimals are shown,
            // e.g. 2 becomes "2.000" and 1.25 becomes "1.250".
            if (consumptionParam.MConsumption.HasValue)
            {
                _consumptionMontly = consumptionParam.MConsumption.Value;
                Content = _consumptionMontly.ToString("#0.000");
            }
        }

        /// <summary>
        /// Saves the number from the last CheckFilled or back-fill rather than the current Content.
        /// </summary>
        public Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            consumptionParam.MConsumption = _consumptionMontly;
            return Task.CompletedTask;
        }

        public override string MustInputMessage => "请输入正确的月用量";

        public override bool CheckFilled()
        {
            // Same short-circuit as the price: a failing base check keeps the old value, and text
            // that fails to parse resets _consumptionMontly to 0 and returns false.
            return base.CheckFilled() && double.TryParse(Content, out _consumptionMontly);
        }
    }
}
