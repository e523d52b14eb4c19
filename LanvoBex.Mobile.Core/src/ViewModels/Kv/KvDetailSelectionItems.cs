/*
 * Selection tiles for a key customer's detail screen, plus view models for entering monthly sales,
 * picking a salesman from a paged list and picking one list type. Each tile derives from
 * AbstractKvSelectionItem and gets a customer id, a title resource and an icon key. BackFillData
 * copies values from a CustomerKvDto, and OnClick pushes a page. Most tiles only navigate when
 * PreferenceService.NotEmployee is false. Tiles built with an ISelectionItemFeedback pass a
 * callback to the pushed page so it can reload visits and activities. SalesWriteViewModel loads
 * fields by customer type, needs at least one photo and a nonzero volume in every field, then
 * uploads the photos and saves.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Core.Views.KeyAccount;
using LanvoBex.Mobile.Core.Views.VisitActive;
using LanvoBex.Mobile.Data.Models;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Essentials;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Service.Interfaces;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.Kv.OriginalResult;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Kv;
using SkiaSharp;
using Xamarin.Forms.Internals;
using System.IO;
using LanvoBex.Mobile.Core.ViewModels.Common;
using KvContract = LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    /// <summary>
    /// Terminal Analysis
    /// </summary>
    public class TerminalAnalysisItem : AbstractKvSelectionItem
    {
        /// <summary>
        /// Passes a fixed title resource and icon key to the base; the tile keeps no state of its
        /// own.
        /// </summary>
        public TerminalAnalysisItem(long kaCustomerId) : base(kaCustomerId, Resource.TerminalAnalysis, "ICON_TERMINAL_ANALYSIS")
        {
        }

        /// <summary>
        /// Stays false until BackFillData copies IsConsociation into it.
        /// </summary>
        public bool IsCooperated { get; set; }

        public override void BackFillData(CustomerKvDto kvCustomer)
        {
            // The base copy runs first, so base fields are set before this subclass reads the DTO.
            base.BackFillData(kvCustomer);
            this.IsCooperated = kvCustomer.IsConsociation;
        }

        /// <summary>
        /// When NotEmployee is true the tap does nothing; otherwise it opens the category list for
        /// this customer, passing false as the second argument.
        /// </summary>
        public override async void OnClick()
        {
            if (!PreferenceService.NotEmployee)
            {
                await NavigationHelper.PushPageAsync(new CategoryListPage(this._customerId, false));
            }
        }
    }

    public class KvVisitFillInItem : AbstractKvSelectionItem
    {
        /// <summary>
        /// May be null; every use goes through the null-conditional operator.
        /// </summary>
        private ISelectionItemFeedback _feedback;

        /// <summary>
        /// The icon is chosen once, at construction, from NotEmployee; a later change to that
        /// preference does not change this tile's icon.
        /// </summary>
        public KvVisitFillInItem(long kaCustomerId, ISelectionItemFeedback feedback) : base(kaCustomerId, Resource.VisitFillIn
            , PreferenceService.NotEmployee ? "ICON_FILL_VISIT_FORBIDDEN" : "ICON_BEGIN_VISIT")
        {
            this._feedback = feedback;
        }

        public bool IsCooperated { get; set; }

        public override void BackFillData(CustomerKvDto kvCustomer)
        {
            base.BackFillData(kvCustomer);
            this.IsCooperated = kvCustomer.IsConsociation;
        }

        public override async void OnClick()
        {
            if (!PreferenceService.NotEmployee)
            {
                // IsCooperated is read at click time, so BackFillData must run before the tap for
                // the page to get the right flag. When the page calls the callback is up to that
                // page.
                await NavigationHelper.PushPageAsync(new VisitInfoWritePage(this._customerId, () =>
                {
                    _feedback?.RefreshVisitAndActivities();
                }, isCooperation: IsCooperated));
            }
        }
    }

    public class KvClientActiveItem : AbstractKvSelectionItem
    {
        private ISelectionItemFeedback _feedback;
        private string _customerName;

        /// <summary>
        /// Same rule as the visit tile: the forbidden icon is fixed at construction when
        /// NotEmployee is true.
        /// </summary>
        public KvClientActiveItem(long kaCustomerId, string customerName, ISelectionItemFeedback feedback) : base(kaCustomerId, Resource.ClientActive
            , PreferenceService.NotEmployee ? "ICON_FILL_ACTIVE_FORBIDDEN" : "ICON_CLIENT_ACTIVE")
        {
            this._feedback = feedback;
            this._customerName = customerName;
        }

        public override async void OnClick()
        {
            if (!PreferenceService.NotEmployee)
            {

                // Opens the activity form with the customer's id and name, the KvChannel customer
                // type and the Kv channel, plus a callback that reloads visits and activities.
                await NavigationHelper.PushPageAsync(new FillinTerminalActivePage(this._customerId, _customerName, Data.Enums.MajorCustomerType.KvChannel, ActiveChannelType.Kv, () =>
                {
                    _feedback?.RefreshVisitAndActivities();
                }));
            }
        }
    }

    public class KvVisitCheck : AbstractKvSelectionItem
    {
        /// <summary>
        /// The property initializer runs once per instance, so every tile keeps the default badge
        /// icon it found at construction.
        /// </summary>
        public override ImageSource CheckIconSource { get; } = BadgeHelper.Current.DefaultIcon;

        /// <summary>
        /// Given the customer id when unread replies are cleared, so the owner can update its own
        /// unread state.
        /// </summary>
        public Action<long> CustomerReplyReaded { get; set; }

        private IKaService _kaService;

        private bool _hasUnReadReply;

        public KvVisitCheck(long kaCustomerId, bool hasUnReadReply) : base(kaCustomerId, Resource.VisitCheck, "ICON_VISIT_CHECK")
        {
            this._kaService = GetService<IKaService>();
            _hasUnReadReply = hasUnReadReply;
            // The check mark starts out showing whether there are unread replies.
            this.ShowCheckMark = hasUnReadReply;
        }

        public override async void OnClick()
        {
            if (this._hasUnReadReply)
            {
                // ClearReadyAsync is async void and is not awaited, so the page push below does
                // not wait for the server call.
                ClearReadyAsync();
            }

            await NavigationHelper.PushPageAsync(new VisitOrActionListPage(this._customerId));
        }

        /// <summary>
        /// Order: tell the owner, hide the mark, then clear on the server. Any exception is
        /// swallowed, so a failed server call leaves the mark hidden on this tile.
        /// </summary>
        private async void ClearReadyAsync()
        {
            try
            {
                this.CustomerReplyReaded?.Invoke(this._customerId);
                this.ShowCheckMark = false;
                await _kaService.ClearReplyWithCustomerIdAsync(this._customerId);
            }
            catch (Exception)
            {
            }
        }
    }

    public class KvSalesFillIn : AbstractKvSelectionItem
    {
        private IKaService _kaService;

        /// <summary>
        /// The string converts implicitly to an ImageSource that loads the named file.
        /// </summary>
        public override ImageSource CheckIconSource => "ICON_SIGIN";

        private string _customerName;

        public KvSalesFillIn(long kaCustomerId, string customerName) : base(kaCustomerId, Resource.SalesFillIn, PreferenceService.NotEmployee ?
            "ICON_FILL_SALES_FORBIDDEN" : "ICON_SALES_FILLIN")
        {
            this._kaService = GetService<IKaService>();
            this._customerName = customerName;
        }

        public override async void OnClick()
        {
            if (!PreferenceService.NotEmployee)
            {
                // Passes KaCustomerType.Kv, so SalesWriteViewModel uses the KV endpoints rather
                // than the hotel ones.
                await NavigationHelper.PushPageAsync(new SalesWritePage(this._customerId, _customerName,Data.Models.Kv.KaCustomerType.Kv));
            }
        }

        /// <summary>
        /// Shows the check mark when the service reports that sales were already filled in for this
        /// customer; on failure the mark keeps its previous value.
        /// </summary>
        public override async void StartTaskAsync()
        {
            try
            {
                this.ShowCheckMark = await _kaService.GetHasFilledSalesInfoAsync(_customerId) ;
            }
            catch (Exception)
            {              
            }
        }
    }

    public class KvVisitTimesItem : AbstractKvSelectionItem
    {
        private ImageSource _iconSource;
        /// <summary>
        /// Settable with change notification, unlike the base icon, so a generated image can
        /// replace it after construction.
        /// </summary>
        public override ImageSource IconSource
        {
            get { return _iconSource; }
            set { this.SetProperty(ref _iconSource, value); }
        }

        /// <summary>
        /// Paint with the hex colour #FF9F00 at text size 30, used to draw the count into a 32 by
        /// 32 bitmap.
        /// </summary>
        private SKPaint _visitTimesPaint;
        private const int FontSize = 30;
        private const int BMP_SIZE = 32;

        public KvVisitTimesItem(long kaCustomerId) : base(kaCustomerId, Resource.VisitTimes, null)
        {
            _visitTimesPaint = CreatePaint(SKColor.Parse("#FF9F00"), FontSize);
            // Shows "0" until BackFillData supplies the real count.
            this.SelectionText = "0";
        }

        /// <summary>
        /// Tapping this tile has no effect.
        /// </summary>
        public override void OnClick()
        {

        }

        public override void BackFillData(CustomerKvDto kvCustomer)
        {
            base.BackFillData(kvCustomer);
            // The count is shown as plain text, e.g. VisitCount 7 gives "7".
            this.SelectionText = kvCustomer.VisitCount.ToString();
        }

        /// <summary>
        /// Renders the count on a worker thread into a premultiplied RGBA bitmap, encodes it as
        /// PNG, then sets IconSource on the calling context.
        /// </summary>
        private async void DrawVisiitTimeWithSk(int visitTimes)
        {
            string timesStr = visitTimes.ToString();

            // The bitmap, canvas, image and encoded data are all disposed inside the task; only
            // the copied byte array leaves it.
            var imageData = await Task.Run(() =>
             {
                 // the bitmap and the canvas
                 using (var bitmap = new SKBitmap(BMP_SIZE, BMP_SIZE, SKColorType.Rgba8888, SKAlphaType.Premul))
                 using (var canvas = new SKCanvas(bitmap))
                 {
                     // draw text
                     canvas.DrawText(timesStr, BMP_SIZE, BMP_SIZE, _visitTimesPaint);

                     // return an encoded version
                     using (var image = SKImage.FromBitmap(bitmap))
                     using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                     {
                         return data.ToArray();
                     }
                 }
             });

            var bytes = imageData;

            // Each call of the factory wraps the same byte array in a fresh stream, so the image
            // can be loaded more than once.
            IconSource = ImageSource.FromStream(() =>
            {
                return new MemoryStream(bytes);
            });
        }

        /// <summary>
        /// Antialiased paint with the given colour and text size; the other settings keep SkiaSharp
        /// defaults.
        /// </summary>
        private static SKPaint CreatePaint(SKColor color, float fontSize)
        {
            return new SKPaint
            {
                IsAntialias = true,
                Color = color,
                TextSize = fontSize,
            };
        }
    }

    public class SalesWriteViewModel : PhotoViewModel<CustomerPhotoDto>
    {
        private long _customerId;

        public ObservableRangeCollection<SalesInfoFieldGroup> DataCollect { get; set; } = new ObservableRangeCollection<SalesInfoFieldGroup>();

        private bool _canSave;
        public bool CanSave { get => _canSave; set => this.SetProperty(ref _canSave, value); }

        string _customerName;

        KaCustomerType _customerType;

        public SalesWriteViewModel(long customerId, string customerName,KaCustomerType customerType= KaCustomerType.Kv)
        {
            Location = true;
            _kvService = GetService<IKaService>();
            _customerType = customerType;
            this._customerId = customerId;
            this._customerName = customerName;
            // InitWriteFields is started without being awaited, so the constructor returns before
            // the fields arrive and DataCollect fills in later.
            InitWriteFields();
        }

        /// <summary>
        /// A new command is built on every get. It opens the camera with three watermark lines: the
        /// current name, the customer name and a fixed caption. They are supplied as a function, so
        /// the values are read whenever the photo code calls it.
        /// </summary>
        public ICommand TakeWaterPhotoCommand => new Command(() =>
        {
            PhotoOption photoOption = new PhotoOption()
            {
                PhotoSource = PhotoSource.FromCamera,
                WaterContents = () => { return new string[] { CurrentName, _customerName, "销量照片" }; }

            };
            TakePhotoCommand.Execute(photoOption);
        });

        IKaService _kvService;

        public ICommand SaveCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Nothing is uploaded or saved until at least one photo is present, remote or
                    // newly taken.
                    if (this.PhotoItems.Count < 1)
                    {
                        this.DialogService.Toast("请先上传照片");
                        return;
                    }
                    await TryRequest(async () =>
                    {
                        // 上传图片
                        var photos = await UploadAndGetReturnData();
                        List<SaleInfoField> saleInfos = new List<SaleInfoField>();

                        foreach (var item0 in this.DataCollect)
                        {
                            foreach (var item1 in item0.Fields)
                            {
                                // A zero volume stops the whole save at the first such field. For
                                // example, with volumes 12 then 0, the first field is collected,
                                // the second shows the toast and the lambda returns without any
                                // save call.
                                if (item1.SalesVolume != 0)
                                {
                                    saleInfos.Add(item1);
                                }
                                else
                                {
                                    this.DialogService.Toast($"请填写{item1.FieldTitle}的销量");
                                    return;
                                }
                            }


                        }
                        SaleInfoDto saleInfoDto = new SaleInfoDto()
                        {
                            DynamicFieldsInfo = saleInfos,
                            Photos = photos
                        };

                        // Kv and Hotel customers save the same DTO shape through separate
                        // endpoints.
                        if (this._customerType==KaCustomerType.Kv)
                        {
                            await _kvService.AddSalesWriteAsync(saleInfoDto, _customerId);
                        }else if (this._customerType == KaCustomerType.Hotel)
                        {
                            await _kvService.AddHotelSalesWriteAsync(saleInfoDto, _customerId);
                        }

                        this.DialogService.Toast("已保存");

                        // The page closes only after the save call returns without throwing.
                        await NavigationHelper.PopPageAsync();
                    }, true, true, "");


                });
            }
        }

        /// <summary>
        /// Loads the field definitions for the customer type, groups them into sections and shows
        /// any photos already stored on the server.
        /// </summary>
        private async Task InitWriteFields()
        {
            await TryRequest(async () =>
             {
                 OriginalSaleWriteFieldDto dto = null;

                 if (this._customerType==KaCustomerType.Kv)
                 {
                     dto = await _kvService.GetSaleInfoWriteFieldsAsync(_customerId);
                 }else if (this._customerType == KaCustomerType.Hotel)
                 {
                     dto = await _kvService.GetHotelSaleInfoWriteFieldsAsync(_customerId);
                 }

                


                // GroupBy keeps groups in order of each key's first appearance and items in source
                // order. For example, A(x), B(y), C(x) gives x:[A, C] then y:[B].
                var groups = dto?.KACustSales.GroupBy(x => x.ProdChannelTypeName);

                 List<SalesInfoFieldGroup> resultList = new List<SalesInfoFieldGroup>();

                 foreach (var item in groups)
                 {
                     SalesInfoFieldGroup group = new SalesInfoFieldGroup();
                     group.InfoGroupTitle = item.Key;
                     // Every group gets the same fixed remark text.
                     group.InfoGroupRemark = "默认填写上月销量";

                     List<SaleInfoField> saleInfoFields = new List<SaleInfoField>();
                     foreach (var one in item)
                     {
                         saleInfoFields.Add(new SaleInfoField()
                         {
                             FieldName = one.Code,
                             FieldTitle = one.Name,
                             SalesVolume = one.SalesVolume ?? 0,
                             UnitName = one.UnitName,
                         });
                     }

                     group.Fields = saleInfoFields;

                     resultList.Add(group);
                 }


                 // The bound collection is filled on the main thread; photo setup on the next line
                 // runs without that marshalling.
                 Device.BeginInvokeOnMainThread(() =>
                 {
                     this.DataCollect.AddRange(resultList, NotifyCollectionChangedAction.Add);
                 });

                 this.SetExistsPhoto(dto?.Photos);

             }, true, false, "");
        }

        /// <summary>
        /// A null list adds nothing. Each photo becomes a remote item that is shown from its full
        /// URL and keeps the DTO for deletion.
        /// </summary>
        private void SetExistsPhoto(List<CustomerPhotoDto> photos)
        {
            if (photos == null)
            {
                return;
            }

            //显示已有照片
            List<PhotoViewItem<CustomerPhotoDto>> items = new List<PhotoViewItem<CustomerPhotoDto>>();
            foreach (var item in photos)
            {
                items.Add(new PhotoViewItem<CustomerPhotoDto>()
                {
                    IsRemotePath = true,
                    PhotoPath = item.PhotoPathUrl,
                    Remote = item
                });
            }

            this.PhotoItems.AddRange(items, NotifyCollectionChangedAction.Add);
        }

        /// <summary>
        /// Saving is allowed only on days 1 to 5 of the month by device local time. For example,
        /// the 5th gives true and the 6th gives false plus an alert.
        /// </summary>
        public void InitCanSave()
        {
            CanSave = DateTime.Now.Day < 6; // 每月1-5号可以填写提交
            if (!CanSave)
            {
                this.DialogService.AlertAsync("每月1-5号才可以填写销量");
            }
        }

        /// <summary>
        /// Keeps the relative path for deletion and the full URL for display.
        /// </summary>
        protected override CustomerPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new CustomerPhotoDto
            {
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl,
                PhotoTypeId = 1, // 1 客户照片
            };
        }

        /// <summary>
        /// Deletion uses the relative path, while display below uses the full URL.
        /// </summary>
        protected override string GetRemoteDeletePath(CustomerPhotoDto remote) => remote.PhotoPath;

        protected override string GetRemoteShowPath(CustomerPhotoDto remote) => remote.PhotoPathUrl;
    }

    /// <summary>
    /// 选择业代列表
    /// </summary>
    public class SelectKaEmployeeListViewModel : ViewModelBase
    {
        /// <summary>
        /// A full page of 30 means more rows may follow; fewer means the list is finished.
        /// </summary>
        const int PAGE_SIZE = 30;
        // 选择后的回调
        public Action<KvContract.KaSalesmanDto> SelectCallback { get; set; }

        // 要查询的人员类型
        public List<EmployeeCustomerType> EmployType { get; set; }

        // 已选中的员工编号
        public long AlreadySelect { get; set; }

        string _searchText;
        IKaService _kaService;
        bool _isRefrehsing;
        /// <summary>
        /// Starts at 1; Refresh resets it and LoadMore increments it before fetching.
        /// </summary>
        int pageNo = 1;
        LoadMoreStatus _loadMoreStatus;


        public ObservableRangeCollection<KvContract.KaSalesmanDto> Salesmans { get; set; } = new ObservableRangeCollection<KvContract.KaSalesmanDto>();

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            // Setting LOADING fetches the next page and RELOADING refetches the current page.
            // IDLE, END and FAIL only store the value.
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                if (value == LoadMoreStatus.LOADING)
                {
                    LoadMore();
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    LoadMore(false);
                }
            }
        }

        bool _loadMoreEnable;
        public bool LoadMoreEnable
        {
            get { return _loadMoreEnable; }
            set { SetProperty(ref _loadMoreEnable, value); }
        }


        public string SearchText { get => _searchText; set => SetProperty(ref _searchText, value); }
        public bool IsRefreshing { get => _isRefrehsing; set => SetProperty(ref _isRefrehsing, value); }


        /// <summary>
        /// EmployType and SelectCallback are not set here; they must be assigned before the page is
        /// created for the query filter and the selection to work.
        /// </summary>
        public SelectKaEmployeeListViewModel(long alreadySelect)
        {
            this.AlreadySelect = alreadySelect;
            _kaService = GetService<IKaService>();
        }


        public ICommand SearchCommand => new Command(() =>
        {
            Refresh();
        });

        public ICommand PageCreatedCommand => new Command(() =>
        {
            BeginRequest();
        });

        public ICommand PageDestroyedCommand => new Command(() =>
        {
            CancelActivities();
        });

        public ICommand RefreshCommand => new Command(() =>
        {
            Refresh();
        });

        public ICommand CancelSearchCommand => new Command(() =>
        {
            // Clears the search text before refreshing, so the reload is unfiltered.
            this.SearchText = "";
            this.Refresh();
        });

        public ICommand TextClearCommand => new Command(() =>
        {
            Refresh();
        });

        /// <summary>
        /// The argument must be an ItemTappedEventArgs; the callback gets the tapped salesman, then
        /// this page is popped.
        /// </summary>
        public ICommand ItemClickCommand => new Command((arg) =>
        {
            this.SelectCallback?.Invoke((arg as ItemTappedEventArgs).Item as KvContract.KaSalesmanDto);
            this.PopMe();
        });

        public void BeginRequest()
        {
            this.Refresh();
        }

        /// <summary>
        /// Reloads page 1 with the current search text and type filter, replaces the list and sets
        /// the load-more state from the row count. For example, 30 rows gives IDLE and 12 rows
        /// gives END. A failure shows a toast and turns load-more off. EndRefreshing runs in both
        /// cases.
        /// </summary>
        public async void Refresh()
        {
            // Avoids setting IsRefreshing again when pull-to-refresh has already set it.
            if (!this.IsRefreshing)
            {
                this.BeginRefresh();
            }

            this.RestPage();

            try
            {
                var condition = new KaEmployeeQueryCondition
                {
                    Name = this.SearchText,                    
                    AppCustTypeList = this.EmployType
                };

                var salesmans = await _kaService.QueryEmployeesAsync(condition, pageNo, PAGE_SIZE);

                // Clear then add, so the list holds exactly the first page.
                this.Salesmans.Clear();
                this.Salesmans.AddRange(salesmans, NotifyCollectionChangedAction.Add);

                if (!this.LoadMoreEnable)
                {
                    LoadMoreEnable = true;
                }

                // Setting IDLE or END here does not start a fetch, because the setter only reacts
                // to LOADING and RELOADING.
                if (salesmans.Count >= PAGE_SIZE)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
                this.LoadMoreEnable = false;
            }
            this.EndRefreshing();
        }

        /// <summary>
        /// Appends one page to the list. After a failure the page number stays incremented, so
        /// RELOADING, which passes false, retries that same page. For example, page 2 fails, then
        /// the reload asks for page 2 again.
        /// </summary>
        private async void LoadMore(bool insercasePage = true)
        {
            if (insercasePage)
            {
                this.InsercasePage();
            }

            try
            {

                var condition = new KaEmployeeQueryCondition
                {
                    Name = this.SearchText,                   
                    AppCustTypeList = this.EmployType
                };

                List<KvContract.KaSalesmanDto> salesmans = await _kaService.QueryEmployeesAsync(condition, pageNo, PAGE_SIZE);
                this.Salesmans.AddRange(salesmans, NotifyCollectionChangedAction.Add);

                if (salesmans.Count >= PAGE_SIZE)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception)
            {
                this.LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        private void RestPage()
        {
            pageNo = 1;
        }

        public void InsercasePage()
        {
            pageNo++;
        }

        public async void PopMe()
        {
            await NavigationHelper.PopPageAsync();
        }

        public void BeginRefresh()
        {
            // Posted to the main thread because IsRefreshing is bound to the view.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.IsRefreshing = true;
            });
        }

        public void EndRefreshing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                this.IsRefreshing = false;
            });
        }
    }


    public class IsSelectSalesmanConverter : IValueConverter
    {
        /// <summary>
        /// Returns true only when value is a SalesmanDto and parameter is a boxed long above 0 that
        /// equals its Id. For example, Id 5 with 5L gives true, with 0L gives false, and with a
        /// boxed int 5 gives false because the long type test fails.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is SalesmanDto dto)
            {
                if (parameter is long)
                {
                    var selectSalesId = (long)parameter;

                    if (selectSalesId > 0)
                    {
                        return dto.Id == selectSalesId;
                    }
                }
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the value unchanged.
            return value;
        }
    }



    /// <summary>
    /// Single-choice list over a fixed list of types; Refersh does no network call.
    /// </summary>
    public class SelectLovTypeViewModel : BaseSingleSlectViewModel<LovTypeDto>
    {
        List<LovTypeDto> _lovTypes;
        string _alreadySelectCode;

        public SelectLovTypeViewModel(List<LovTypeDto> lovTypes, string alreadySelectCode)
        {
            // A null list is replaced with an empty one, so the methods below never see null.
            _lovTypes = lovTypes ?? new List<LovTypeDto>();
            _alreadySelectCode = alreadySelectCode;
        }

        public string SelectTitle { get; set; }


        public override LovTypeDto GetSelectItem(int position)
        {
            // Positions match because Refersh yields items in list order; an out-of-range position
            // throws ArgumentOutOfRangeException.
            return _lovTypes[position];
        }

        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            // Marks an item as selected by ordinal equality of its code with the preselected code;
            // a null preselected code matches only items whose code is null.
            return Task.FromResult(_lovTypes.Select(lov =>
                            new SingleSelectItem()
                            {
                                Content = lov.Name,
                                IsSelected = string.Equals(_alreadySelectCode, lov.Code),
                            }));
        }
    }

}
