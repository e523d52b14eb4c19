/*
 * Backs the form for filling in one terminal activity during a customer visit: an activity type,
 * optional sale volume and cost inputs, photos and a content text. InitAsync picks an
 * IActiveSupplier for the customer type, loads any saved activity from it into the inputs, photos
 * and Content, and then fetches the selectable activity types for the channel. Items holds either
 * all the fill-in rows or none, depending on NeedFillinSaleData, which the picked type sets. On
 * commit the form is checked, photos are uploaded first, and the returned photo data goes into a
 * CommitTerminalActiveParam that the same supplier creates or updates.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.Template.KeyAccount;
using LanvoBex.Mobile.Core.ViewModels.VisitActive.Active;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Service.Interfaces;
using Polly;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    public class FillinTerminalActiveViewModel : ViewModelBase
    {
        /// <summary>
        /// Built once by InitItems in the constructor; the same instances are added to and removed
        /// from Items, so typed values survive hiding and showing the rows.
        /// </summary>
        List<ITerminalActiveItem> _fillinItems;
        /// <summary>
        /// Set in InitAsync; FetchTerminalActiveItemAsync and OnCommitClick use it, so InitAsync
        /// must run before a commit.
        /// </summary>
        IActiveSupplier _activeSupplier;
        bool _needFillinSaleData;
        string _activeTypeName;
        public ObservableRangeCollection<ITerminalActiveItem> Items { get; } = new ObservableRangeCollection<ITerminalActiveItem>();
        public VisitActivePhotoViewModel PhotoViewModel { get; } = new VisitActivePhotoViewModel();
        public FillinTerminalActiveViewModel()
        {
            InitItems();
            _visitService = this.GetService<IVisitService>();
        }

        /// <summary>
        /// Invoked only after the supplier call in OnCommitClick completes without throwing.
        /// </summary>
        public Action CommitSucessCallback { get; set; }
        public List<ActiveTypeDto> ActiveTypesSource { get; set; }
        ActiveChannelType ActiveChannelType { get; set; }

        /// <summary>
        /// 选中的ActiveType的名称
        /// </summary>
        public string ActiveTypeName
        {
            get => _activeTypeName;
            set => SetProperty(ref _activeTypeName, value);
        }
        string _content;
        /// <summary>
        /// 填写的内容
        /// </summary>
        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }
        /// <summary>
        /// Adds or removes the fill-in rows only when the value actually changes, so setting true
        /// twice does not add the rows twice. Example: false to true adds all 12 rows of
        /// _fillinItems to Items, and true to false removes them again.
        /// </summary>
        bool NeedFillinSaleData
        {
            get => _needFillinSaleData;
            set
            {
                if (value != _needFillinSaleData)
                {
                    if (value)
                    {
                        Items.AddRange(_fillinItems, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                    }
                    else
                    {
                        Items.RemoveRange(_fillinItems);
                    }
                }
                _needFillinSaleData = value;
            }
        }

        /// <summary>
        /// Id of the picked activity type; first taken from the saved activity on load, then
        /// replaced by each SetPickedActiveType call and sent as ActiveTypeConfigId on commit.
        /// </summary>
        long? ActiveTypeConfigureId { get; set; }
        bool _isPickTypeOpen;
        /// <summary>
        /// 是否显示下拉菜单
        /// </summary>
        public bool IsPickTypeOpen
        {
            get => _isPickTypeOpen;
            set => SetProperty(ref _isPickTypeOpen, value);
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerCode { get; set; }
        internal string SigninKey { get; set; }

        /// <summary>
        /// 根据终端活动类型
        /// </summary>
        /// <param name="activeType"></param>
        public void SetPickedActiveType(ActiveTypeDto activeType)
        {
            // Picking a different type from the current one wipes what was entered; re-picking the
            // same type keeps it. Example: current id 5, pick id 7 clears inputs, photos and
            // Content, while picking 5 again keeps them. With no current id nothing is cleared.
            if (this.ActiveTypeConfigureId.HasValue)
            {
                if (ActiveTypeConfigureId.Value != activeType.Id)
                {
                    ClearData();
                }
            }
            ActiveTypeConfigureId = activeType.Id;
            ActiveTypeName = activeType.Name;
            NeedFillinSaleData = activeType.IsWriteSaleData;
        }
        /// <summary>
        /// Only InputItem rows are reset; header and divider rows hold no input.
        /// </summary>
        void ClearData()
        {
            _fillinItems.ForEach(item =>
            {
                if (item is InputItem vitem)
                {
                    vitem.InputText = "";
                }
            });
            PhotoViewModel.PhotoItems.Clear();
            Content = "";
        }
        /// <summary>
        /// Async void, so callers cannot await it; the steps run in order, with the saved activity
        /// loaded before the type list so its ActiveTypeConfigureId can be matched to a name.
        /// </summary>
        public async void InitAsync(long customerId,string customerName,MajorCustomerType customerType,ActiveChannelType activeChannelType,string customerCode=null)
        {
            ActiveChannelType = activeChannelType;
            CustomerName = customerName;
            CustomerCode = customerCode;
            // The factory returns a generator for the customer type, which is then called with the
            // customer id to get the supplier.
            _activeSupplier = ActiveSupplierFactory.Current.GetSupplierGeneratorFunc(customerType).Invoke(customerId);
            await FetchTerminalActiveItemAsync();

            ActiveTypesSource = await GetActiveTypesSourceAsync();

            // If no saved type id exists or the type list failed to load, pickType is null, the
            // name stays empty and the fill-in rows stay hidden.
            var pickType = this.ActiveTypesSource?.Find(item => ActiveTypeConfigureId.HasValue && ActiveTypeConfigureId.Value == item.Id);
            ActiveTypeName = pickType?.Name;

            // WaterContents is a delegate, so the watermark reads ActiveTypeName when a photo is
            // taken, not when the option is set, and picks up later type changes.
            PhotoViewModel.Option = new ViewModels.Common.PhotoOption()
            {
                PhotoSource = ViewModels.Common.PhotoSource.FromCamera,
                isShowLatitudeAndLongitude = true,
                WaterContents = () => new string[] { $"终端活动：{ActiveTypeName}", CurrentName, $"{customerCode} {customerName}" }
            };
            NeedFillinSaleData = pickType?.IsWriteSaleData ?? false;
        }
        /// <summary>
        /// Any exception from the supplier load is shown as a toast and the form stays with its
        /// current values.
        /// </summary>
        private async Task FetchTerminalActiveItemAsync()
        {
            try
            {
                var result = await _activeSupplier.LoadActiveInformationFromRemoteAsync();
                // A null result leaves the type id, Content and input values null.
                ActiveTypeConfigureId = result?.ActiveTypeConfigId;

                _fillinItems.ForEach(item =>
                {
                    pickInputItem(nameof(ITerminalActiveInformation.Oil))?.SetDoubleValue(result?.Oil);
                    pickInputItem(nameof(ITerminalActiveInformation.Rice))?.SetDoubleValue(result?.Rice);
                    pickInputItem(nameof(ITerminalActiveInformation.DailyChemicals))?.SetDoubleValue(result?.DailyChemicals);
                    pickInputItem(nameof(ITerminalActiveInformation.Sauce))?.SetDoubleValue(result?.Sauce);
                    pickInputItem(nameof(ITerminalActiveInformation.Cost))?.SetDoubleValue(result?.Cost);
                });
                //附表
                Content = result?.ActiveContent;
                //图片
                this.PhotoViewModel.AddPhotoFromItem(result?.ActivePhotos);
            }
            catch (Exception exp)
            {
                DialogService.Toast(GetMessageForHttpException(exp));
            }
        }
        private IVisitService _visitService;
        /// <summary>
        /// Returns null on any failure, which InitAsync handles through the null-conditional Find.
        /// The query is limited to the single channel type, sent as its numeric value in text.
        /// </summary>
        async Task<List<ActiveTypeDto>> GetActiveTypesSourceAsync()
        {
            try
            {
                return await _visitService.QueryTerminalActiveTypesAsync(new ActiveTypeQueryCondition() { ChannelTypeIds = new List<string> { ((int)ActiveChannelType).ToString() } }, QueryPageParams.SingleonePage);
            }
            catch
            {

            }
            return null;
        }
        /// <summary>
        /// Returns the first InputItem whose IsMatch accepts the property name, or null when none
        /// matches.
        /// </summary>
        InputItem pickInputItem(string propertyName)
        {
            foreach (var item in this._fillinItems)
            {
                if (item is InputItem vItem && vItem.IsMatch(propertyName))
                {
                    return vItem;
                }
            }
            return null;
        }
        /// <summary>
        /// Checks run before the loading dialog shows, so a failed check only shows its toast.
        /// </summary>
        protected override async void OnCommitClick()
        {
            if (!CheckFilled())
            {
                return;
            }
            DialogService.ShowLoading("正在保存...");
            try
            {
                // Photos are uploaded before the form is built because the form carries the data
                // returned by the upload.
                var uploadFiles = await PhotoViewModel.UploadAndGetReturnData();
                var form = GenerateCommitForm(uploadFiles);
                await _activeSupplier.CreateOrUpdateActiveAsync(form);
                CommitSucessCallback?.Invoke();
            }
            catch (Exception exp)
            {
                DialogService.Toast(GetMessageForHttpException(exp));
            }
            // Reached after both success and a caught exception, so the loading dialog is hidden
            // either way.
            DialogService.HideLoading();
        }
        /// <summary>
        /// Checks in order: sale inputs (only when they are shown), then at least one photo, then
        /// non-empty Content; the first failure shows its toast and stops.
        /// </summary>
        bool CheckFilled()
        {
            if (NeedFillinSaleData)
            {
                var items = Items.Where(item => item is Active.InputItem).Cast<Active.InputItem>();
                foreach (var item in items)
                {
                    if (string.IsNullOrEmpty(item.InputText))
                    {
                        this.DialogService.Toast("请填写销量与销售额");
                        return false;
                    }
                }
            }
            if (!this.PhotoViewModel.PhotoItems.Any())
            {
                DialogService.Toast("请添加照片");
                return false;
            }
            if (string.IsNullOrEmpty(this.Content))
            {
                DialogService.Toast("请输入活动内容");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sale values come from the matching input items only when sale data is required;
        /// otherwise all five are sent as null.
        /// </summary>
        CommitTerminalActiveParam GenerateCommitForm(List<VisitOrActivePhoto> photos)
        {
            return new CommitTerminalActiveParam
            {
                ActivePhotos = photos,
                IsWirteSaleData = NeedFillinSaleData,
                ActiveTypeConfigId = ActiveTypeConfigureId,
                Oil = NeedFillinSaleData ? pickInputItem(nameof(ITerminalActiveInformation.Oil)).DoubleVolume : null,
                Rice = NeedFillinSaleData ? pickInputItem(nameof(ITerminalActiveInformation.Rice)).DoubleVolume : null,
                DailyChemicals = NeedFillinSaleData ? pickInputItem(nameof(ITerminalActiveInformation.DailyChemicals)).DoubleVolume : null,
                Sauce = NeedFillinSaleData ? pickInputItem(nameof(ITerminalActiveInformation.Sauce)).DoubleVolume : null,
                Cost = NeedFillinSaleData ? pickInputItem(nameof(ITerminalActiveInformation.Cost)).DoubleVolume : null,
                ActiveContent = Content,
                SigninKey = this.SigninKey
            };
        }
        /// <summary>
        /// Row order here is the display order in Items: a sale volume header, four volume inputs
        /// in tons, a sales amount header and the cost input in yuan, each input followed by a
        /// divider.
        /// </summary>
        void InitItems()
        {
            _fillinItems = new List<ITerminalActiveItem>
            {
                new HeaderItem("销量提报"),
                new InputSaleVolumeItem("油","吨",TerminalActiveType.Oil),
                new DividerItem(),
                 new InputSaleVolumeItem("米","吨",TerminalActiveType.Rice),
                new DividerItem(),
                 new InputSaleVolumeItem("日化","吨",TerminalActiveType.DailyChemicals),
                new  DividerItem(),
                 new InputSaleVolumeItem("调味","吨",TerminalActiveType.Sauce),
                new  DividerItem(),
                new  HeaderItem("销售额提报"),
                new  InputSaleVolumeItem("费用","元",TerminalActiveType.Cost),
                new  DividerItem()
            };
        }
    }

    /// <summary>
    /// Carries the committed form to the supplier; the five sale values are null unless
    /// IsWirteSaleData is true.
    /// </summary>
    public class CommitTerminalActiveParam : ITerminalActiveInformation
    {
        public bool IsWirteSaleData { get; set; }
        public double? Oil { get; set; }
        public double? Rice { get; set; }
        public double? DailyChemicals { get; set; }
        public double? Sauce { get; set; }
        public double? Cost { get; set; }
        public long? ActiveTypeConfigId { get; set; }
        public List<VisitOrActivePhoto> ActivePhotos { get; set; }
        public string ActiveContent { get; set; }
        public string SigninKey { get; set; }
    }
    /// <summary>
    /// Separator row between the fill-in rows; it carries no data.
    /// </summary>
    public class DividerItem : ITerminalActiveItem
    {
        public ITerminalItemType ItemType => ITerminalItemType.Divider;
    }
}
