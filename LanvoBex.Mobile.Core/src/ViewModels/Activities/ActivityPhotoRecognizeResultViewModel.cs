/*
 * Loads one activity check's AI recognition result by Id and shows it photo by photo. LoadAsync
 * fetches the result, fills the header fields and builds one PhotoRecognizeResultItem per photo,
 * tagged by its remake, duplicate or similar status. Adding those items fires the Images change
 * handler, which either passes Position to ScrollAction or runs PhotoChangedCommand for index 0.
 * PhotoChangedCommand waits 200 ms behind a shared CancellationTokenSource, then on the main
 * thread rebuilds FakePhotos, Recognizes, Shelves and Products for the current index from the
 * stored Result. Shelves are product layers; selecting one shows its first five products, and
 * ShowMoreProductCommand reveals the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Activities.Recognition;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
    /// <summary>
    /// Keeps the fetched DTO in Result and reads it again on every photo switch, so all per-photo
    /// lists depend on LoadAsync having finished first.
    /// </summary>
    public class ActivityPhotoRecognizeResultViewModel : ViewModelBase
    {
        /// <summary>
        /// Compared with Result.RootInvestTypeId in GetRecognizeItems to choose how the
        /// SHOW_TYPE_ZHUANJIA layout item and the trailing item are built.
        /// </summary>
        private const long CLShowFeeId = 10452;
        /// <summary>
        /// When RootInvestTypeId equals this value, only products with ItemGroupPassStatus 1 count
        /// toward the bottle-face total.
        /// </summary>
        private const long XMYShowFeeId = 60991; //形象佣

        /// <summary>堆头</summary>
        private const long SHOW_TYPE_DUITOU = 50203;

        /// <summary>端架</summary>
        private const long SHOW_TYPE_DUANJIA = 50204;

        /// <summary>货架形象区</summary>
        private const long SHOW_TYPE_HUOJIA = 50205;

        /// <summary>专架</summary>
        private const long SHOW_TYPE_ZHUANJIA = 50218;

        /// <summary>格项</summary>
        private const long SHOW_TYPE_GEXIANG = 52400;

        /// <summary>
        /// Resolved once per view model when it is constructed; both the detail fetch and the
        /// origin-photo lookups go through this client.
        /// </summary>
        private readonly ISfaApi _api = RequestApiManager.Current.GetApiClient<ISfaApi>();

        private long _channelTypeId;
        private bool _showAssertResult;
        private bool _showBanner;
        private string _recognizeResult;
        /// <summary>
        /// Index into both Images and Result.PhotoList; the two lists are built one-to-one in
        /// LoadAsync, so the same index addresses matching entries.
        /// </summary>
        private int _currentImageIndex;

        /// <summary>
        /// Filled once by a single AddRange in LoadAsync; the constructor's handler reacts only to
        /// Add notifications on this collection.
        /// </summary>
        public ObservableRangeCollection<PhotoRecognizeResultItem> Images { get; } = [];

        /// <summary>当前下标的 产品列表展示的查看更多</summary>
        private readonly List<ProductItemModel> remainProducts = [];

        /// <summary>
        /// 当前下标的产品列表
        /// </summary>
        public ObservableRangeCollection<ProductItemModel> Products { get; } = [];

        /// <summary>
        /// One entry per product layer of the current photo, rebuilt by AddProducts on every photo
        /// switch.
        /// </summary>
        public ObservableRangeCollection<ShelfItemModel> Shelves { get; } = [];
        /// <summary>
        /// Rows from GetRecognizeItems for the current photo, replaced in one ReplaceRange so the
        /// view gets a single reset.
        /// </summary>
        public ObservableRangeCollection<RecognizeItemModel> Recognizes { get; } = [];

        /// <summary> 造假相似图列表 </summary>
        public ObservableRangeCollection<FakePhotoItemModel> FakePhotos { get; } = [];

        #region ======NAVIGATE PROPERTIES======

        /// <summary>活动核实记录ID</summary>
        internal long Id { get; set; }

        /// <summary>初始化图片的下标</summary>
        internal int Position { get; set; }

        #endregion ======NAVIGATE PROPERTIES======

        /// <summary>滚动到指定下标item对应的操作如果有特殊交互需求 可以直接传递action来进行定制</summary>
        internal Func<int, Task>? ScrollAction { get; set; }

        /// <summary>
        /// 渠道类型ID
        /// </summary>
        public long ChannelTypeId { get => _channelTypeId; set => SetProperty(ref _channelTypeId, value); }

        /// <summary> A0010000和活动执行情况-特定渠道类型[AICheckConfig.SetActivityTypesQuerySetting]才会展示的结果比对项目 </summary>
        public bool ShowAssertResult
        {
            get => _showAssertResult;
            set => SetProperty(ref _showAssertResult, value);
        }

        /// <summary>是否展示条幅识别条幅[IsShowBannerResult]展示</summary>
        public bool ShowBanner { get => _showBanner; set => SetProperty(ref _showBanner, value); }

        /// <summary>识别结果</summary>
        private ActivityCheckAiResultDto Result { get; set; }

        /// <summary>活动执行情况终结方案</summary>
        public string RecognizeResult { get => _recognizeResult; set => SetProperty(ref _recognizeResult, value, () => RaisePropertyChanged(nameof(RecognizeResultText))); }

        /// <summary>
        /// Turns the status key set in LoadAsync into display text. For example, AiExecStatusNone
        /// becomes "none" and selects the third message, while a null or unmatched key gives an
        /// empty string. The RecognizeResult setter raises the change for this property.
        /// </summary>
        public string RecognizeResultText
        {
            get
            {
                return RecognizeResult switch
                {
                    "approve" => "AI图片识别判断此活动已执行达标",
                    "failure" => "AI图片识别判断此活动已执行未达标",
                    "none" => "AI图片识别判断此活动未执行",
                    "unknown" => "AI图片识别无法判定此活动执行情况",
                    _ => string.Empty
                };
            }
        }

        /// <summary>
        /// Returns null before any photos are loaded; otherwise it indexes Images directly, so
        /// CurrentImageIndex must stay within 0..Images.Count-1.
        /// </summary>
        public PhotoRecognizeResultItem CurrentItem => Images.Count == 0 ? null : Images[CurrentImageIndex];

        /// <summary>当前下标</summary>
        public int CurrentImageIndex
        {
            get => _currentImageIndex;
            // Also raises CurrentItem, so bindings to the current photo update whenever the index
            // changes.
            set => SetProperty(ref _currentImageIndex, value, () => RaisePropertyChanged(nameof(CurrentItem)));
        }

        public string LocalPath { get; set; }

        /// <summary>活动提报人</summary>
        public string UserName { get => _userName; set => SetProperty(ref _userName, value); }

        /// <summary>提报人账号</summary>
        public string UserAccount { get => _userAccount; set => SetProperty(ref _userAccount, value); }

        /// <summary>门店名称</summary>
        public string ShopName { get => _shopName; set => SetProperty(ref _shopName, value); }

        /// <summary>门店编码</summary>
        public string ShopCode { get => _shopCode; set => SetProperty(ref _shopCode, value); }

        /// <summary>门店销售区域</summary>
        public string ShopAddress { get => _shopAddress; set => SetProperty(ref _shopAddress, value); }

        private string _userName;
        private string _userAccount;
        private string _shopName;
        private string _shopCode;
        private string _shopAddress;

        /// <summary>
        /// Copied from Result.CheckTime during LoadAsync and not changed afterwards.
        /// </summary>
        private DateTime _checkTime;

        /// <summary>提报时间</summary>
        public DateTime CheckTime { get => _checkTime; set => SetProperty(ref _checkTime, value); }

        /// <summary>切换照片取消的令牌</summary>
        private CancellationTokenSource Cancellation { get; set; }

        private bool _showFakePhoto;
        private bool _showRecognize;

        /// <summary>是否展示造假等至于</summary>
        public bool ShowFakePhoto { get => _showFakePhoto; set => SetProperty(ref _showFakePhoto, value); }

        /// <summary> 识别结果 </summary>
        public bool ShowRecognize { get => _showRecognize; set => SetProperty(ref _showRecognize, value); }

        private string _currentTagText;

        /// <summary>
        /// Set per photo in PhotoChangedCommand: empty when the photo has no detection flag, the
        /// tag description for type 1, and the prefixed description for type 2.
        /// </summary>
        public string CurrentTagText { get => _currentTagText; set => SetProperty(ref _currentTagText, value); }

        /// <summary>切换照片</summary>
        public ICommand PhotoChangedCommand => new AsyncCommand<int>(async args =>
        {
            // The index updates at once so CurrentItem follows the swipe, while the heavier
            // rebuild waits for the debounce below.
            CurrentImageIndex = args;

            // Hides both panels right away so stale content from the previous photo is not shown
            // during the delay.
            Device.BeginInvokeOnMainThread(() => { ShowFakePhoto = ShowRecognize = false; });
            // Cancels the pending delay of an earlier switch; a quick swipe through photos 1, 2, 3
            // leaves only the last one to finish its 200 ms wait and rebuild.
            if (Cancellation is { IsCancellationRequested: false })
            {
                Cancellation.Cancel();
            }

            // Replaced on every call; the token of the previous source stays cancelled, so its
            // continuation returns early.
            Cancellation = new CancellationTokenSource();

            await Task.Delay(200, Cancellation.Token).ContinueWith(task =>
            {
                // A cancelled delay ends in the Canceled state and fails this check, which is how
                // a superseded switch is dropped.
                if (!task.IsCompletedSuccessfully)
                {
                    return;
                }

                // The command can run before LoadAsync has stored a result; with no data, nothing
                // is rebuilt.
                if (Result == null)
                {
                    return;
                }

                // ContinueWith runs off the UI thread, so every collection and property update
                // below is marshalled to the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    CurrentTagText = CurrentItem.RecognizeResultType switch
                                     {
                                         1    => CurrentItem.Tag.GetDescription(),
                                         2    => $"疑似{CurrentItem.Tag.GetDescription()}",
                                         _    => string.Empty
                                     };

                    // All four lists are cleared before refilling so an exception partway through
                    // cannot leave items from two photos mixed.
                    FakePhotos.Clear();
                    Shelves.Clear();
                    Products.Clear();
                    Recognizes.Clear();

                    // Without match results the recognition panel is always shown. With them, it
                    // is hidden for type 1 photos; for example, type 2 shows both panels and type
                    // 0 shows only recognition.
                    if (!ShowAssertResult)
                    {
                        ShowFakePhoto = CurrentItem.RecognizeResultType != 0;
                        ShowRecognize = true;
                    }
                    else
                    {
                        ShowRecognize = CurrentItem.RecognizeResultType != 1;
                        ShowFakePhoto = CurrentItem.RecognizeResultType != 0;
                    }

                    // Same index as CurrentItem, because Images was built from PhotoList in the
                    // same order.
                    var photo = Result.PhotoList[CurrentImageIndex];


                    // Each similar or duplicate origin key gets a model that can look up its
                    // source check on demand through GetOriginActivityCheckAsync. The list is
                    // empty for remake photos and for photos with no flag.
                    var items = CurrentItem.OriginPhotoKeys.Select(key => new FakePhotoItemModel(key, GetOriginActivityCheckAsync)).ToList();

                    FakePhotos.AddRange(items);

                    // Groups detected products by layer number; each group becomes one shelf in
                    // AddProducts.
                    var products = photo.Products.GroupBy(t => t.Layer).ToList();

                    // ImageLayout is passed as the layer count used in the layer-count titles.
                    Recognizes.ReplaceRange(GetRecognizeItems(photo, photo.ImageLayout));

                    AddProducts(products, ShowAssertResult);

                    // Rectangles are drawn locally only when the server sent no pre-marked image
                    // and the photo has detected products.
                    if (string.IsNullOrEmpty(CurrentItem.MarkedPhotoUrl))
                    {
                        var currentDto = Result.PhotoList[CurrentImageIndex];
                        if (currentDto.ProductList.Count > 0)
                        {
                            Device.BeginInvokeOnMainThread(async () => { GetDrawReckImageSource(currentDto.ProductList); });
                        }
                    }
                });
            });
        });

        /// <summary>
        /// Captures CurrentItem when it starts, so the drawn image is assigned to the photo that
        /// was current at that moment, even if the user swipes during the await.
        /// </summary>
        private async void GetDrawReckImageSource(List<ActivityCheckAiResultProductDto> products)
        {
            try
            {
                var item = CurrentItem;
                // Downloads or loads the photo at item.Url and overlays the product boxes. The
                // result replaces the plain URL that LoadAsync set as ImageSource.
                var imageSource = await ImageHelper.GetDrawRectImageAsync(item.Url, products);
                item.ImageSource = imageSource;
            }
            catch (Exception exception)
            {
                // This async void method has no caller to observe failures, so drawing errors are
                // only tracked here and the plain image stays in place.
                exception.Track();
            }
        }


        public ActivityPhotoRecognizeResultViewModel()
        {
            // Wires the first display to the single Add notification raised by Images.AddRange in
            // LoadAsync.
            Images.CollectionChanged += (_, args) =>
            {
                // Only additions matter here; clears or removals must not trigger scrolling or a
                // rebuild.
                if (args.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    return;
                }

                // For a start index above zero, scrolling is left to ScrollAction, and nothing
                // here runs PhotoChangedCommand. Index 0 needs no scroll, so the rebuild is
                // started directly.
                if (Position > 0)
                {
                    ScrollAction?.Invoke(Position);
                }
                else
                {
                    PhotoChangedCommand.Execute(0);
                }
            };
        }

        private ICommand _loadCommand;

        /// <summary>
        /// Created lazily and cached, so repeated bindings share one command instance.
        /// </summary>
        public ICommand LoadCommand => _loadCommand ??= new AsyncCommand(LoadAsync);

        private async Task LoadAsync()
        {
            try
            {
                IsBusy = true;

                // HandleResponse is applied to the completed task's result, so a faulted request
                // throws into the catch below.
                var details = await _api.GetActivityCheckRecognizeResultAsync(Id).ContinueWith(task => task.Result.HandleResponse());

                Result = details;

                // An empty or missing photo list ends the page: the user is alerted and the page
                // is popped before any header field is set.
                if (Result?.PhotoList == null || Result.PhotoList.Count == 0)
                {
                    await DialogService.AlertAsync("未查询到识别结果");
                    await NavigationHelper.PopPageAsync();
                    return;
                }

                ChannelTypeId = Result.ChannelTypeId;
                ShowAssertResult = Result.IsShowMatchResult;
                ShowBanner = Result.IsShowBannerResult;
                // Converts the enum into the string keys that RecognizeResultText understands. Any
                // value outside the four cases also maps to "unknown".
                RecognizeResult = Result.AiExecStatus switch
                                  {
                                      ActivityCheckAiResultDto.AiResultExecStatus
                                          .AiExecStatusApprove
                                          => "approve",
                                      ActivityCheckAiResultDto.AiResultExecStatus
                                          .AiExecStatusNone
                                          => "none",
                                      ActivityCheckAiResultDto.AiResultExecStatus
                                          .AiExecStatusFailure
                                          => "failure",
                                      ActivityCheckAiResultDto.AiResultExecStatus
                                          .AiExecStatusUnknown
                                          => "unknown",
                                      _ => "unknown"
                                  };
                UserName = Result.UserName;
                UserAccount = Result.UserAccount;
                ShopName = Result.ShopName;
                ShopCode = Result.StandardShopCode;
                ShopAddress = Result.ShopAddress;
                CheckTime = Result.CheckTime;

                if (Result.PhotoList != null)
                {
                    var images = new List<PhotoRecognizeResultItem>(Result.PhotoList.Count);

                    foreach (var item in Result.PhotoList)
                    {
                        // Prefers the server's marked photo over the original for both the local
                        // key and the display URL, falling back to the original when the marked
                        // value is blank.
                        var local = new PhotoRecognizeResultItem
                                    {
                                        localPath      = string.IsNullOrWhiteSpace(item.MarkedPhotoKey) ? item.PhotoKey : item.MarkedPhotoKey,
                                        MarkedPhotoUrl = item.MarkedPhotoUrl,
                                        ShowTag        = Result.IsShowMatchResult,
                                        Url            = string.IsNullOrWhiteSpace(item.MarkedPhotoUrl) ? item.PhotoUrl : item.MarkedPhotoUrl,
                                        TappedCallback = _ => ImagePreviewPopup.Show(CurrentItem.ImageSource)
                                    };
                        // Starts with the URL as the image source; GetDrawReckImageSource may
                        // later replace it with a drawn image.
                        local.ImageSource = local.Url;

                        // 排序
                        var orders = new List<Tuple<PhotoDetectResult, int, List<string>>>();

                        // Collects only the non-zero detection statuses as candidates; a status of
                        // 0 means that check raised nothing.
                        if (item.RemakePhotoStatus != 0)
                        {
                            orders.Add(Tuple.Create(PhotoDetectResult.Remake, item.RemakePhotoStatus, item.RemakePhotoList));
                        }

                        if (item.SamePhotoStatus != 0)
                        {
                            orders.Add(Tuple.Create(PhotoDetectResult.Duplicate, item.SamePhotoStatus, item.SamePhotoList));
                        }

                        if (item.SimilarPhotoStatus != 0)
                        {
                            orders.Add(Tuple.Create(PhotoDetectResult.Similar, item.SimilarPhotoStatus, item.SimilarPhotoList));
                        }

                        if (orders.Count > 0)
                        {
                            // Picks the candidate with the lowest status value, breaking ties by
                            // GetOrder. For example, Remake 2 and Similar 1 yields Similar, while
                            // Remake 1 and Duplicate 1 yields Remake.
                            var max = orders.OrderBy(t => t.Item2).ThenBy(t => GetOrder(t.Item1)).FirstOrDefault();

                            // The chosen status becomes RecognizeResultType, which drives the
                            // panel visibility and tag text in PhotoChangedCommand.
                            local.RecognizeResultType = max!.Item2;
                            local.Tag = max!.Item1;

                            // Remake results carry no origin photo keys into FakePhotos; only
                            // duplicate and similar results do.
                            if (max.Item1 != PhotoDetectResult.Remake)
                            {
                                local.OriginPhotoKeys.AddRange(max.Item3);
                            }
                        }
                        else
                        {
                            // With no detection flags, the photo is tagged as real and
                            // RecognizeResultType keeps its default.
                            local.Tag = PhotoDetectResult.Reality;
                        }

                        images.Add(local);
                    }

                    // Adds all items in one call so the constructor's handler fires once and the
                    // first photo is displayed once.
                    Images.AddRange(images);
                }
            }
            catch (Exception e)
            {
                // Errors are tracked and not rethrown, so a failed load leaves the page empty with
                // IsBusy reset by finally.
                e.Track();
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Tie-break rank for detections with equal status: Remake first, then Duplicate, then
        /// Similar, and any other value ranks ahead of them.
        /// </summary>
        private int GetOrder(PhotoDetectResult result)
        {
            return result switch
                   {
                       PhotoDetectResult.Remake    => 1,
                       PhotoDetectResult.Duplicate => 2,
                       PhotoDetectResult.Similar   => 3,
                       _                           => 0
                   };
        }

        /// <summary>
        /// Lazy iterator that reads Result each time it is enumerated. It yields two or three rows:
        /// the show-type row, an optional layout row that depends on ShowTypeId, and one
        /// product-group row.
        /// </summary>
        private IEnumerable<RecognizeItemModel> GetRecognizeItems(ActivityCheckAiResultPhotoDto photo, int shelvesCount)
        {
            yield return new RecognizeItemModel
                         {
                             Type     = "text",
                             Title    = $"陈列形式：{Result.ShowTypeName}",
                             Approved = GetApproved(Result.ShowTypePassStatus),
                             Message  = photo.ShowTypeNoPassReason
                         };

            // Only SHOW_TYPE_DUITOU, SHOW_TYPE_ZHUANJIA and SHOW_TYPE_DUANJIA add a middle row;
            // every other show type skips straight to the group row.
            switch (Result.ShowTypeId)
            {
                case SHOW_TYPE_DUITOU:
                    // The only chart row: it compares the actual pile area with the applied area
                    // and shows their percentage.
                    yield return new RecognizeItemModel
                                 {
                                     Type       = "chart",
                                     Title      = "",
                                     Approved   = GetApproved(Result.PileShowPassStatus),
                                     Message    = photo.PileShowNoPassReason,
                                     ActualArea = Result.PileShowArea,
                                     ApplyArea  = Result.ShowArea,
                                     Rate       = Result.PileShowAreaPercent,
                                     AreaTitleDesc      = "陈列总面积"
                                 };
                    break;
                case SHOW_TYPE_ZHUANJIA:
                    RecognizeItemModel item;
                    switch (Result.RootInvestTypeId)
                    {
                        case CLShowFeeId:
                            // Counts the bottle faces of every product in the photo, whatever its
                            // pass status.
                            item = new RecognizeItemModel
                                   {
                                       Type     = "text",
                                       Title    = $"产品瓶面：{photo.Products.Sum(t => t.LayerNum)}个",
                                       Approved = GetApproved(Result.ShowLayoutPassStatus),
                                       Message  = photo.ShowLayoutNoPassReason
                                   };
                            break;
                        case XMYShowFeeId:
                            item = new RecognizeItemModel
                                   {
                                       Type     = "text",
                                       Title    = $"产品瓶面：{photo.Products.Where(t => t.ItemGroupPassStatus == 1).Sum(t => t.LayerNum)}个",
                                       Approved = GetApproved(Result.ShowLayoutPassStatus),
                                       Message  = photo.ShowLayoutNoPassReason
                                   };
                            break;
                        default:
                            // Other invest types fall back to showing the layer count from
                            // ImageLayout.
                            item = new RecognizeItemModel
                             {
                                 Type     = "text",
                                 Title    = $"产品分布层数：{shelvesCount}层",
                                 Approved = GetApproved(Result.ShowLayoutPassStatus),
                                 Message  = photo.ShowLayoutNoPassReason
                             };
                                break;
                    }
                    yield return item;
                    break;
                case SHOW_TYPE_DUANJIA:
                    yield return new RecognizeItemModel
                                 {
                                     Type     = "text",
                                     Title    = $"端架层数：{shelvesCount}层",
                                     Approved = GetApproved(Result.ShowLayoutPassStatus),
                                     Message  = photo.ShowLayoutNoPassReason
                                 };
                    break;
            }

            // This exact combination replaces the usual group row with a plain product count;
            // every other case shows the group name with product and bottle-face totals.
            if (Result.ShowTypeId == SHOW_TYPE_ZHUANJIA && Result.RootInvestTypeId == CLShowFeeId)
            {
                yield return new RecognizeItemModel
                             {
                                 Type     = "text",
                                 Title    = $"共{photo.ProductCount}个产品",
                                 Approved = GetApproved(Result.ItemGroupPassStatus),
                                 Message  = photo.ItemGroupNoPassReason
                             };
            }
            else if (Result.ShowTypeId== SHOW_TYPE_GEXIANG)
            {
                yield return new RecognizeItemModel
                             {
                                 Type        = "text",
                                 Title       = Result.ItemGroupName,
                                 Description = $"共计{photo.ProductCount}个产品 | 瓶面数{photo.Products.Where(t => t.ItemGroupPassStatus == 1).Sum(t => t.LayerNum)}",
                                 Approved    = GetApproved(Result.ItemGroupPassStatus),
                                 Message     = photo.ItemGroupNoPassReason
                             };
            }
            else
            {
                yield return new RecognizeItemModel
                             {
                                 Type        = "text",
                                 Title       = Result.ItemGroupName,
                                 Description = $"共计{photo.ProductCount}个产品 | 瓶面数{photo.Products.Where(t => t.ItemGroupPassStatus == 1).Sum(t => t.LayerNum)}",
                                 Approved    = GetApproved(Result.ItemGroupPassStatus),
                                 Message     = photo.ItemGroupNoPassReason
                             };
            }
        }

        /// <summary>
        /// Returns null when match results are hidden, so rows show no pass or fail mark; otherwise
        /// only status 1 counts as approved.
        /// </summary>
        private bool? GetApproved(int result)
        {
            return ShowAssertResult
                       ? result == 1
                       : null;
        }

        /// <summary>
        /// Passed as a delegate to each FakePhotoItemModel so the origin check for a similar or
        /// duplicate key is fetched only when that model asks for it.
        /// </summary>
        private Task<ActivityCheckDto> GetOriginActivityCheckAsync(string key)
        {
            return _api.GetActivityCheckByPhotosAsync(key)
                       .ContinueWith(task => task.Result.HandleResponse())
                       .IgnoreExceptionAsync();
        }

        /// <summary>
        /// Bound to the "see more" control; it must be raised manually after each change because
        /// remainProducts is a plain list.
        /// </summary>
        public int RemainProductCount => remainProducts.Count;

        /// <summary>
        /// 查看更多产品
        /// </summary>
        public ICommand ShowMoreProductCommand => _showMoreProductCommand ??= new Command(() =>
        {
            // Moves every hidden product into view at once and empties the backlog, so the count
            // drops to zero.
            Products.AddRange(remainProducts);
            remainProducts.Clear();
            RaisePropertyChanged(nameof(RemainProductCount));
        });

        private ICommand _showMoreProductCommand;

        /// <summary>
        /// 根据当前的下标进行产品展示数据处理
        /// </summary>
        /// <param name="products"></param>
        /// <param name="showRecognitionResult"></param>
        private void AddProducts(ICollection<IGrouping<int, ActivityCheckAiResultProductDto>> products, bool showRecognitionResult)
        {
            // Resets the backlog and its count first so a photo without products cannot show the
            // previous photo's "more" count.
            remainProducts.Clear();
            RaisePropertyChanged(nameof(RemainProductCount));
            Shelves.Clear();
            Products.Clear();

            // A photo with no detected products leaves Shelves and Products empty.
            if (products.Count <= 0)
            {
                return;
            }

            var shelves = new List<ShelfItemModel>();
            foreach (var product in products)
            {
                // Each shelf is keyed by its layer number, and its callback captures that layer's
                // product group.
                var item = new ShelfItemModel(product.Key)
                           {
                               SelectionMode = SelectionMode.Single,
                               SelectCallback = (a, num) =>
                                                {
                                                    // Single selection is enforced by hand: only the
                                                    // shelf whose Data matches the chosen layer stays
                                                    // selected.
                                                    foreach (var shelfItemModel in Shelves)
                                                    {
                                                        shelfItemModel.IsSelected = shelfItemModel.Data == num;
                                                    }

                                                    var list = product.Select(t => new ProductItemModel
                                                                                   {
                                                                                       Name               = t.ProductName,
                                                                                       Code               = t.ProductCode,
                                                                                       Quantity           = t.LayerNum,
                                                                                       PhotoUrl           = string.IsNullOrWhiteSpace(t.ProductPhotoUrl) ? "IMAGE_PLACEHOLDER" : t.ProductPhotoUrl,
                                                                                       Unit               = "瓶",
                                                                                       Alert              = showRecognitionResult ? t.ItemGroupNoPassReason : null,
                                                                                       ItemGroupPassStatus = t.ItemGroupPassStatus,
                                                                                       X1                 = t.X1, X2 = t.X2, Y1 = t.Y1, Y2 = t.Y2
                                                                                   }).ToList();

                                                    if (list.Count > 0)
                                                    {
                                                        // IsLast is set on the last product of the whole
                                                        // layer, which may sit in the hidden backlog until
                                                        // ShowMoreProductCommand runs.
                                                        list[^1].IsLast = true;
                                                    }

                                                    // Shows at most five products. For example, a layer
                                                    // of 8 shows 5 and leaves 3 in remainProducts, so
                                                    // RemainProductCount is 3.
                                                    Products.ReplaceRange(list.Take(5));
                                                    // Cleared on every selection so switching layers
                                                    // never carries the previous layer's backlog.
                                                    remainProducts.Clear();
                                                    if (list.Count > 5)
                                                    {
                                                        remainProducts.AddRange(list.Skip(5));
                                                    }

                                                    RaisePropertyChanged(nameof(RemainProductCount));
                                                }
                           };
                shelves.Add(item);
            }

            // Publishes all shelves in one ReplaceRange before any selection.
            Shelves.ReplaceRange(shelves);
            // Runs the first shelf's SelectCommand right after publishing; Products and
            // remainProducts are filled only inside SelectCallback, never directly in this method.
            Shelves[0].SelectCommand.Execute(null);
        }
    }
}
