/*
 * Runs the sales-standard fill-in screen for one customer visit. It loads a standard's product
 * lines and any saved answers, then builds one tab per product line, with item view models for SKU
 * targets, SKU details, shelves, exhibitions, merchandising and fixed questions. It also turns the
 * edited state back into a SaleStandardCommitDto. Each section view model keeps a list of per-line
 * lists whose positions match the tab indexes, and a tab switch copies the chosen line's list into
 * that section's current collection on a background task. Each tab switch first saves a draft, and
 * the commit uploads photos, saves the final record and leaves the page. Initialize must finish
 * before the tab, draft or commit commands run, because they all read StandarDto and the per-line
 * lists.
 */
using Acr.UserDialogs;
using FFImageLoading;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards;
using LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using MvvmCross;
using Quartz.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Command = Xamarin.Forms.Command;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    /// <summary>
    ///     销售标准主界
    /// </summary>
    public class FillSalesStandardMainViewModel : ViewModelBase
    {
        /// <summary>
        /// Chosen in the constructor: a remote SaleStandardService when the record is not local,
        /// otherwise the container's ISaleStandardService.
        /// </summary>
        private readonly ISaleStandardService _saleStandardService;

        public long SaleStandardId { get; set; }
        private readonly IFileService _fileService;

        /// <summary>
        /// Supplies the customer and standard ids, sign-in key, draft keys, channel type code and
        /// the IsLocal and IsGoldShop flags that the loading and commit-building steps read.
        /// </summary>
        private readonly InformationCollectionTransportArgs _args;
        /// <summary>
        /// Invoked with true before a tab switch copies its data and with false after the copy task
        /// has been awaited.
        /// </summary>
        public Action<bool> Changing;
        /// <summary>
        /// Token source of the most recent tab switch; ChangeTabData cancels it and replaces it so
        /// only the newest switch keeps copying.
        /// </summary>
        private CancellationTokenSource _changeTokenSource;

        /// <summary>
        /// MMPKey shared by every draft save and the final commit; it comes from a loaded draft, or
        /// BuildCommitDto creates it once as a new GUID.
        /// </summary>
        private string _draftId;
        
        /// <summary>
        /// Once true, SaveDraftCommand returns without saving, so a late draft cannot overwrite the
        /// committed answers.
        /// </summary>
        private bool IsCommited { get; set; }

        private string _title;
        
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool IsGold { get; set; }
        /// <summary>
        /// True when the record is not local. It turns off draft saving, sorts the product lines,
        /// and switches shelf and tag restoring to their detail rules.
        /// </summary>
        public bool IsShowDetail { get; set; }

        /// <summary>
        ///     Tab 项
        /// </summary>
        public ObservableCollection<TabItemViewModel> TabModels { get; } = new ObservableCollection<TabItemViewModel>();

        /// <summary>
        ///     SKU 目标
        /// </summary>
        public SKUTargetViewModel SKUTargetViewModel { get; set; } = new SKUTargetViewModel();

        /// <summary>
        ///     SKU 详情
        /// </summary>
        public SKUDetailViewModel SKUDetailViewModel { get; set; } = new SKUDetailViewModel();

        /// <summary>
        ///     货架陈列
        /// </summary>
        public ShelfViewModel ShelfViewModel { get; set; } = new ShelfViewModel();

        /// <summary>
        ///     宣传展示
        /// </summary>
        public ExhibitionViewModel ExhibitionViewModel { get; set; } = new ExhibitionViewModel();

        /// <summary>
        /// 黄金铺货必填
        /// </summary>
        public GoldShopViewModel GoldShopViewModel { get; set; } = new GoldShopViewModel();
        

        /// <summary>
        ///     陈列检查
        /// </summary>
        public MerchandisingViewModel MerchandisingViewModel { get; set; } = new MerchandisingViewModel();

        /// <summary>
        /// Holds the customer name lines from the constructor and the title added by LoadDataAsync;
        /// this same list instance is passed as WaterContentList to the shelf, SKU detail,
        /// exhibition and merchandising item view models.
        /// </summary>
        private List<string> _waterContent = new List<string>();

        /// <summary>The watermark lines; photo view models stamp them on their photos.</summary>
        public List<string> WarterContent => _waterContent;

        /// <summary>
        /// Replaced by LoadDataAsync; after loading, the order of SaleStandardProductLines fixes
        /// the tab index of each product line.
        /// </summary>
        public SaleStandardDto StandarDto { get; set; } = new SaleStandardDto();
        /// <summary>
        /// -1 means no tab has been selected yet, so the first assignment skips the completeness
        /// check on the old tab.
        /// </summary>
        private int _currentIndex = -1;

        /// <summary>
        /// Checker run on the tab being left, to decide whether that tab's answers count as
        /// complete.
        /// </summary>
        private FillSalesCheckEmptyViewModel FillSalesCheckEmptyViewModel = new FillSalesCheckEmptyViewModel();
        /// <summary>
        /// Setting this only updates selection flags; ChangeTabDataAsync does the actual content
        /// copy after setting it.
        /// </summary>
        public int CurrentIndex
        {
            get => _currentIndex;
            set
            {
                if (_currentIndex >= 0)
                {
                    TabModels[_currentIndex].IsSelected = false;
                    // The message from the check is not used; only the boolean decides the left
                    // tab's ISFillComplete.
                    TabModels[_currentIndex].ISFillComplete = FillSalesCheckEmptyViewModel.ChangTabCheckEmptyWith(this, _currentIndex, out string msg);
                }

                SetProperty(ref _currentIndex, value);
                // There is no range check here, so value must be a valid position in TabModels or
                // the indexer throws.
                TabModels[value].IsSelected = true;
                // The open tab is always marked not complete; its real state is computed only when
                // the user leaves it.
                TabModels[value].ISFillComplete = false;
            }
        }
    
        /// <summary>
        /// Read once from the platform device-info service and sent as MMPKeySNO with every draft
        /// and commit.
        /// </summary>
        private string _deviceId = DependencyService.Get<IDeviceInfoService>().DeviceUUId;

        private bool isFirstChange { get; set; }
        /// <summary>
        /// Serializes the copy step, so two overlapping switches never fill the current collections
        /// at the same time.
        /// </summary>
        private object _changeLock = new object();

        #region fixedTopic

        /// <summary>
        /// 产线固定题目所需的单位（不列明则固定显示"包"）
        /// </summary>
        private readonly Dictionary<string, string> _dicFixQuestionProductLineUnit = new Dictionary<string, string>
        {
            {"油-小包装", "瓶"},
            {"大米-包装", "袋"},
            {"面粉-包装", "袋"},
            {"包装挂面", "袋"},
            {"调味油及酱料", "瓶"},
            {"酱油", "瓶"},
            {"醋", "瓶"}
        };

        #endregion

        /// <summary>
        /// Only stores settings and picks services; no data is loaded until Initialize runs
        /// LoadDataAsync.
        /// </summary>
        public FillSalesStandardMainViewModel(long saleStandardId, InformationCollectionTransportArgs args)
        {
            SaleStandardId = saleStandardId;
            _args = args;
            IsGold = args.IsGoldShop;
            IsShowDetail = !args.IsLocal;
            // Watermark order is the current user's name first, then customer code joined to
            // customer name; the standard's title is added third after loading.
            _waterContent.Add(CurrentName);
            _waterContent.Add(args.CustomerCode + args.CustomerName);
            // Non-local records are read through the remote service, and IsShowDetail is set to
            // true for them.
            _saleStandardService = !args.IsLocal? new SaleStandardService() : this.GetService<ISaleStandardService>();
            _fileService = this.GetService<IFileService>();
            
            Logger.Debug("初始化销售标准填写，标准客户Id：{SaleStandardId}，客户名称：{CustomerName}，签到Id：{SigninKey}", saleStandardId,
                args.CustomerName, args.SigninKey);
        }

        /// <summary>
        /// Loads the standard, cleans and orders its product lines, sets the title, then builds
        /// tabs and section view models from the drafts.
        /// </summary>
        public async Task LoadDataAsync()
        {
            StandarDto = await _saleStandardService.GetSaleStandardAsync(SaleStandardId);

            #region 排除产线为空的处理

            // Product lines without a name or with an id of zero or less are dropped, so every
            // later name lookup sees a non-empty name.
            StandarDto.SaleStandardProductLines?.RemoveAll(t => string.IsNullOrEmpty(t.Name) || t.Id <= 0);

            #endregion
            
            if (IsShowDetail)
            {
                // Only in detail mode: lines are ordered by ProdLineSort from high to low, then by
                // name, so lines that match no keyword (score -1) come last.
                StandarDto.SaleStandardProductLines = StandarDto.SaleStandardProductLines
                    .OrderByDescending(r => ProdLineSort(r.Id, r.Name, r.Code)).ThenBy(r => r.Name).ToList();
            }

            Title = StandarDto.Name;

            // Must run before InitTabAndContentViewModels, because the item view models it creates
            // share _waterContent.
            _waterContent.Add(Title);
            await InitTabAndContentViewModels();
        }

        /// <summary>
        /// Screen start-up is just the data load; the first tab is opened at the end of
        /// InitTabAndContentViewModels.
        /// </summary>
        public override Task Initialize()
        {
            return LoadDataAsync();
        }

        /// <summary>
        /// Starts a tab switch without awaiting it, after cancelling any switch still running, so
        /// rapid taps leave only the last switch active.
        /// </summary>
        private void ChangeTabData(int currentIndex)
        {
            if (_changeTokenSource != null && !_changeTokenSource.IsCancellationRequested)
            {
                _changeTokenSource.Cancel();
                _changeTokenSource = null;
            }

            _changeTokenSource = new CancellationTokenSource();
            // The returned task is not awaited; callers continue at once while the copy runs in
            // the background.
            ChangeTabDataAsync(currentIndex, _changeTokenSource.Token);
        }

        /// <summary>
        /// Sets the selected tab, fires a draft save, then copies the chosen line's per-line lists
        /// into every section's current collection inside a background task.
        /// </summary>
        public async Task ChangeTabDataAsync(int currentIndex,CancellationToken cancellationToken = default)
        {
            // Clicking the open tab does nothing. At start-up CurrentIndex is -1, so the first
            // switch to 0 always goes ahead.
            if (CurrentIndex == currentIndex)
            {
                return;
            }
            
            CurrentIndex = currentIndex;
            // Command.Execute runs the async draft save without waiting, so the save and the copy
            // below overlap. At start-up this already saves a draft unless in detail mode.
            if (SaveDraftCommand.CanExecute(null))
            {
                SaveDraftCommand.Execute(null);
            }
            Changing?.Invoke(true);
            // Cancellation checks between sections stop an outdated switch partway;
            // ThrowIfCancellationRequested raises OperationCanceledException inside this task, and
            // the awaited task is wrapped by IgnoreExceptionAsync.
            await Task.Run(() =>
            {
                foreach (var item in TabModels)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // Tab Index equals the position used when the per-line lists were filled, so
                    // it selects the matching entry in each section.
                    if(item.Index != currentIndex) continue;

                    lock (_changeLock)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        // The Count check keeps a line with no entry from throwing; for example,
                        // with 3 lists, index 2 passes (3 >= 3) and index 3 clears the collection
                        // instead.
                        if (SKUTargetViewModel.SKUTargets.Count >= (item.Index + 1))
                    {
                        SKUTargetViewModel.CurrentSKUTargets.Clear();
                        // Current collections are cleared and refilled rather than replaced, so
                        // bindings to them stay attached.
                        SKUTargetViewModel.CurrentSKUTargets.AddRange(SKUTargetViewModel.SKUTargets[item.Index],NotifyCollectionChangedAction.Add);


                    }
                    else
                    {
                        SKUTargetViewModel.CurrentSKUTargets.Clear();
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                    if (SKUDetailViewModel.SkuDetails.Count >= (item.Index + 1))
                    {
                        SKUDetailViewModel.CurrentDetails.Clear();
                        SKUDetailViewModel.CurrentDetails.AddRange(SKUDetailViewModel.SkuDetails[item.Index],NotifyCollectionChangedAction.Add);
                    }
                    else
                    {
                        SKUDetailViewModel.CurrentDetails.Clear();
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                    if (ShelfViewModel.Shelfs.Count >= (item.Index + 1))
                    {
                        ShelfViewModel.CurrentShelfs.Clear();
                        ShelfViewModel.CurrentShelfs.AddRange(ShelfViewModel.Shelfs[item.Index],NotifyCollectionChangedAction.Add);


                    }
                    else
                    {
                        ShelfViewModel.CurrentShelfs.Clear();
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                    if (MerchandisingViewModel.All.Count >= (item.Index + 1))
                    {
                        MerchandisingViewModel.Currents.Clear();
                        MerchandisingViewModel.Currents.AddRange(MerchandisingViewModel.All[item.Index],NotifyCollectionChangedAction.Add);
                    }
                    else
                    {
                        MerchandisingViewModel.Currents.Clear();
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                    if (ExhibitionViewModel.All.Count >= (item.Index + 1))
                    {
                        ExhibitionViewModel.Currents.Clear();
                        ExhibitionViewModel.Currents.AddRange(ExhibitionViewModel.All[item.Index],NotifyCollectionChangedAction.Add);
                    }
                    else
                    {
                        ExhibitionViewModel.Currents.Clear();
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                    // The gold-shop panel is pointed at the selected line, and its display flags
                    // come from substrings of the line name.
                    GoldShopViewModel.ProdLineId = item.ProductLineId;
                    GoldShopViewModel.ProdLineName = item.Name;
                    GoldShopViewModel.IsOilProLine = item.Name.Contains("油－小包装");
                        GoldShopViewModel.IsOilOrMeterProLine =
                            item.Name.Contains("油－小包装") || item.Name.Contains("大米－包装");//大米包装和油小包装单位特殊一点
                        GoldShopViewModel.IsShowFixedTopic =
                            item.Name.Contains("油－小包装") || item.Name.Contains("大米－包装") ||
                            item.Name.Contains("面粉－包装") || item.Name.Contains("包装挂面") ||
                            item.Name.Contains("调味油及酱料") || item.Name.Contains("酱油") ||
                            item.Name.Contains("醋");
                        cancellationToken.ThrowIfCancellationRequested();
                        // Picks this line's fixed-question input, which InitFixQuestionVm added at
                        // the same index, or null when there is none.
                        if (GoldShopViewModel.InputStyleViewModelS.Count >= (item.Index + 1))
                    {
                        GoldShopViewModel.CurrentStyleViewModel = GoldShopViewModel.InputStyleViewModelS[item.Index];
                    }
                    else
                    {
                        GoldShopViewModel.CurrentStyleViewModel = null;
                    }
                    cancellationToken.ThrowIfCancellationRequested();
                    // Only one tab can match, so the loop ends after the copy.
                    return;
                    }
                }
            },cancellationToken).IgnoreExceptionAsync();

            // Runs only after the copy task has been awaited.
            Changing?.Invoke(false);
        }

        #region Command

        /// <summary>
        /// 下一品类
        /// </summary>
        public ICommand JumpNextTabCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Moves to the next line and wraps around; with 4 product lines, index 3 goes
                    // to 0 and index 1 goes to 2.
                    var nextIndex = CurrentIndex == StandarDto.SaleStandardProductLines.Count - 1 ? 0 : CurrentIndex + 1;

                    // Selection flags are set here right away, before the background switch
                    // updates CurrentIndex.
                    foreach (var item in TabModels)
                    {
                        item.IsSelected = false;
                        if (item.Index == nextIndex) item.IsSelected = true;
                    }
                    // The same cancel-and-restart path as a tab click.
                    ChangeTabData(nextIndex);
                });
            }
        }
        

        /// <summary>
        /// Builds the commit, uploads every local photo path to the file service, saves the record
        /// as final (the second argument false), then shows a toast, starts the global upload
        /// helper and leaves the page.
        /// </summary>
        public override ICommand CommitCommand =>
            new AsyncCommand(async () =>
            {
                var saved = false;
                try
                {
                    DialogService.ShowLoading();
                    // BuildCommitDto reuses the draft MMPKey, so the final save uses the same key
                    // as the drafts saved earlier.
                    var commitDto = BuildCommitDto();
                    Logger.Debug("提交销售标准填写，Network：{NetworkAccess}，签到：{SignInKey}", Connectivity.NetworkAccess,
                        commitDto.SigninKey);
                    // Uploads happen before the save, so the saved record holds server relative
                    // paths rather than device file paths.
                    await ProcessImageUrlAsync(commitDto);
                    // Set before the server save so that a draft save triggered later, for example
                    // by a tab switch while the request is running, cannot overwrite the committed
                    // record. It is reset if the save fails.
                    IsCommited = true;
                    var result = await _saleStandardService.SaveFillInfoAsync(commitDto, false);
                    // A false result is turned into an exception so it reaches the same catch path
                    // as upload or network failures.
                    if (!result) throw new CaltaRo1Exception("保存失败");
                    // Marks the server save as done; a later failure, for example while leaving
                    // the page, then keeps IsCommited true.
                    saved = true;

                    DialogService.Toast("提交成功");
                    DialogService.HideLoading();
                    GlobalDataUploadHelper.Instance.Run();
                    await NavigationHelper.PopPageAsync();
                }
                catch (Exception e)
                {
                    e.Track();
                    // Draft saving is allowed again only if the server save did not complete.
                    if (!saved) IsCommited = false;
                    DialogService.HideLoading();
                    DialogService.Toast(e.GetPromptMessage());
                }
            });


        /// <summary>
        /// Saves the current answers as a draft (the second argument true). The getter returns a
        /// new command each time, and with no can-execute delegate CanExecute is always true.
        /// </summary>
        public ICommand SaveDraftCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Detail mode shows a non-local record, so nothing is saved from it.
                    if (IsShowDetail)
                    {
                        return;
                    }

                    if (IsCommited)
                    {
                        //已成功提交的情况下不再进行保存
                        return;
                    }

                    var commitDto = BuildCommitDto();
                    Logger.Debug("保存销售标准填写草稿，Network：{NetworkAccess}，签到：{SignInKey}", Connectivity.NetworkAccess,
                        commitDto.SigninKey);
                    // Local drafts keep device file paths; InitTabAndContentViewModels later drops
                    // any path whose file no longer exists.
                    if (!_args.IsLocal) await ProcessImageUrlAsync(commitDto);
                    // Draft save errors go through IgnoreExceptionAsync instead of being shown to
                    // the user.
                    await _saleStandardService.SaveFillInfoAsync(commitDto, true).IgnoreExceptionAsync();
                });
            }
        }

        #endregion


        #region Helper

        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        private SaleStandardCommitDto BuildCommitDto()
        {
            // Gathers ids and visit data from the args and the loaded standard; an empty or
            // whitespace sign-in key becomes an empty string, and CheckTime is the device's local
            // time.
            var commitDto = new SaleStandardCommitDto
            {
                StandardCustomerId = _args.StandardCustomerId,
                StandardId = StandarDto.SaleStandardId,
                TerminalCustomerId = _args.TerminalCustomerId,
                CustomerName = _args.CustomerName,
                MMPKey = _draftId.IsNullOrWhiteSpace() ? Guid.NewGuid().ToString() : _draftId,
                MMPKeySNO = _deviceId,
                SigninKey = _args.SigninKey.IsNullOrWhiteSpace() ? "" : _args.SigninKey,
                CheckTime = DateTime.Now,
                NetworkAccess = Connectivity.NetworkAccess.ToString()
            };
            // Keeps the key, so the next draft or commit reuses the GUID created here instead of
            // making a new one.
            _draftId = commitDto.MMPKey;

            // Each setter reads one section view model and fills one part of commitDto; they do
            // not depend on each other's results.
            SetDistributeSkuCommitDto(commitDto);
            SetSkuDetailCommitDto(commitDto);
            SetShelfCommitDto(commitDto);
            SetExhibitionCommitDto(commitDto);
            SetMerchandisingCommitDto(commitDto);
            SetFixQuestionCommitDto(commitDto);
            return commitDto;
        }


        /// <summary>
        /// Loads the draft, ensures the gold-shop line exists, then in one pass over the product
        /// lines adds a tab and one per-line list to every section, so all of them share the same
        /// index.
        /// </summary>
        private async Task InitTabAndContentViewModels()
        {
            // A query condition with the args' MMPKey and MMPKeySNO is passed only for non-local
            // records; local lookups pass null.
            var draftData = await _saleStandardService.GetDraftDataAsync(StandarDto.SaleStandardId,
                _args.StandardCustomerId, _args.TerminalCustomerId, !_args.IsLocal ? new QueryAnswerCondition
                {
                    MMPKey = _args.MMPKey,
                    MMPKeySNO = _args.MMPKeySNO,
                } : null);

            if (draftData != null)
            {
                // For local drafts, photo paths to files that are gone from the device are removed
                // on a background thread before any view model shows them.
                if (_args.IsLocal)
                {
                    await Task.Run(() =>
                    {
                        draftData.Exhibitions?.ForEach(e =>
                        {
                            // Where keeps only paths for which File.Exists is true; a null photo
                            // list stays null.
                            e.PhotoUrls = e.PhotoUrls?.Where(File.Exists)?.ToList();
                        });
                        draftData.Merchandisings?.ForEach(e =>
                        {
                            e.PhotoUrls = e.PhotoUrls?.Where(File.Exists)?.ToList();
                        });
                        draftData.Shelfs?.ForEach(e =>
                        {
                            e.PhotoUrls = e.PhotoUrls?.Where(File.Exists)?.ToList();
                        });
                        draftData.SkuDetails?.ForEach(e =>
                        {
                            e.PhotoUrls = e.PhotoUrls?.Where(File.Exists)?.ToList();
                        });
                        if (draftData.FixedQuestionAnswer != null)
                        {
                            draftData.FixedQuestionAnswer.OilPosterPhotoUrls =
                                draftData.FixedQuestionAnswer.OilPosterPhotoUrls?.Where(File.Exists)?.ToList();
                            draftData.FixedQuestionAnswer.RicePosterPhotoUrls =
                                draftData.FixedQuestionAnswer.RicePosterPhotoUrls?.Where(File.Exists)?.ToList();
                        }
                    });
                }

                // Later draft saves and the commit reuse this key, so they update the same record.
                _draftId = draftData.MMPKey;
            }
            // In gold-shop mode, a line named 调味油及酱料 with id 100000233 is appended when missing.
            // It is added after LoadDataAsync sorted the lines, so it becomes the last tab.
            if (IsGold)
            {
                var filter = StandarDto.SaleStandardProductLines?.FindAll(t => t.Id == 100000233);
                if (filter == null || filter.Count == 0)
                {
                    if (StandarDto.SaleStandardProductLines == null)
                        StandarDto.SaleStandardProductLines = new List<SaleStandardProductLine>();
                    var model = new SaleStandardProductLine() {Name = "调味油及酱料", Id = 100000233, Code = ""};
                    StandarDto.SaleStandardProductLines.Add(model);
                }
            }

            // Every step inside this loop must add exactly one entry per line, even an empty one,
            // or the index-based lookups in ChangeTabDataAsync would point at another line's data.
            for (int i = 0; i < StandarDto.SaleStandardProductLines.Count; i++)
            {
                var productLine = StandarDto.SaleStandardProductLines[i];
                var tabItemViewModel = new TabItemViewModel
                {
                    Index = i,
                    Name = productLine.Name,
                    IsSelected = i == 0,
                    ProductLineId = productLine.Id,
                    ISFillComplete = true,
                    
                };
                
                // All tabs get the command from a single getter call made on this pass.
                tabItemViewModel.JumpNextTabCommand = JumpNextTabCommand;

                // Ignores a click on the open tab; any other index starts a cancellable switch.
                tabItemViewModel.ClickAction = (index) =>
                {
                    if (index == CurrentIndex)
                    {
                        return;
                    }

                    ChangeTabData(index);
                };

                TabModels.Add(tabItemViewModel);

                // Each Init method adds this line's list to its section at position i, matching
                // the tab's Index.
                InitDistributeSkuVm(productLine, draftData);
                IniShelfVm(productLine, draftData);
                InitSkuDetailVm(productLine, draftData);
                InitExhibitionVm(productLine, draftData);
                InitMerchandisingVm(productLine, draftData);
                InitFixQuestionVm(productLine, draftData, i);
            }

            // Opens the first tab; this requires at least one product line, since the CurrentIndex
            // setter indexes TabModels[0].
            ChangeTabData(0);
        }


        /// <summary>
        /// Builds the SKU count rows for one line, filling TargetCount from the draft entry with
        /// the same Id.
        /// </summary>
        private void InitDistributeSkuVm(SaleStandardProductLine productLine, SaleStandardCommitDto draftData)
        {
            var skuItemViewModels = new List<SKUItemViewModel>();
            // Lines with no SKU rows, and every line when the channel type code is "17678", get an
            // empty list, which still keeps the index slot.
            if (productLine.SaleskuDtos.HasItems()&&_args.ChannelTypeCode!="17678")
            {
                foreach (var saleSkuModel in productLine.SaleskuDtos)
                {
                    var saleSkuViewModel = new SKUItemViewModel
                    {
                        SKUName = "我司分销SKU个数",
                        UnitName = "个",
                        Id = saleSkuModel.Id,
                        IsShowDetail = IsShowDetail,
                        Name = GetGroupName(saleSkuModel.ProdLineName, saleSkuModel.ProdBrandName,
                            saleSkuModel.ProdCategoryName, saleSkuModel.ProdBreedName, saleSkuModel.ProdName),
                    };
                    // Draft rows are matched by Id; rows with no draft entry keep their default
                    // count.
                    var saleSkuDraft = draftData?.Saleskus?.FirstOrDefault(x => x.Id == saleSkuViewModel.Id);
                    if (saleSkuDraft != null)
                    {
                        saleSkuViewModel.TargetCount = saleSkuDraft.OurCompanyCount;
                    }

                    skuItemViewModels.Add(saleSkuViewModel);
                }
            }

            // Added even when empty, so SKUTargets stays aligned with TabModels.
            SKUTargetViewModel.SKUTargets.Add(skuItemViewModels);
        }

        /// <summary>
        /// 初始化货架管理
        /// </summary>
        private void IniShelfVm(SaleStandardProductLine productLine, SaleStandardCommitDto draftData)
        {
            // Builds the shelf rows for one line and restores their rates, totals and photos from
            // the draft.
            var shelfViewModels = new List<ShelfItemViewModel>();
            if (IsGold && productLine.Id == 100000233)
            {
                var filter = productLine.ShelfDtos?.FindAll(t => t.ProdCategoryId == 200000427);
                if (filter == null || filter.Count == 0)
                {
                    var model = new SaleStandardDetailShelfDto()
                    {
                        Id = 9999,
                        ProdCategoryId = 200000427,
                        ProdLineId = productLine.Id,
                        ProdName = productLine.Name,
                        SaleStandardId = StandarDto.SaleStandardId,
                        ProdLineCode = productLine.Code
                    };
                    // Because it is added to productLine.ShelfDtos, SetShelfCommitDto's lookup by
                    // Id later finds the added entry.
                    if (productLine.ShelfDtos == null) productLine.ShelfDtos = new List<SaleStandardDetailShelfDto>();
                    productLine.ShelfDtos.Add(model);
                }
            }

            if (productLine.ShelfDtos.HasItems())
            {
                foreach (var shelfModel in productLine.ShelfDtos)
                {
                    var shelfViewModel = new ShelfItemViewModel
                    {
                        Id = shelfModel.Id,
                        ProdLineId = productLine.Id,
                        ProdLineName = productLine.Name,
                        IsGold = IsGold,
                        WaterContentList = _waterContent,
                        IsShowDetail = IsShowDetail,
                        Name = GetGroupName(shelfModel.ProdLineName, shelfModel.ProdBrandName, shelfModel.ProdCategoryName,shelfModel.ProdBreedName, shelfModel.ProdName),
                        TipName = shelfModel.ProdCategoryId == 200000427 ? "调味油陈列占比" : "我司货架陈列占比"
                    };
                    DetailShelfCommitDto shelfDraft = null;
                    // Detail mode expects draftData and its Shelfs to be present, and gathers
                    // every draft entry that belongs to this row.
                    if (IsShowDetail)
                    {
                        var sdList = draftData.Shelfs.Where(x => x.Id == shelfModel.Id).ToList();
                        if (productLine.Id == 100000233)
                        {
                            var lezi = draftData.Shelfs.Where(x =>
                                x.ProdCategoryId == 200000427).ToList();
                            if (lezi.Count>0)
                            {
                                sdList.AddRange(lezi);
                            }
                        }

                        // Rate and Total from a later entry overwrite earlier ones, while photos
                        // from every entry are added up. Entries for brand 1021 fill only the
                        // Olivoila fields and Total.
                        foreach (var sd in sdList)
                        {
                            if (sd.ProdBrandId == 1021)//奥利奥不参与合计运算
                            {
                                shelfViewModel.OlivoilaRate = sd.OlivoilaRate;
                                shelfViewModel.OlivoilaPhotoUrls.AddRange(sd.OlivoilaPhotoUrls?.Select(x => new PhotoViewItem<string> { PhotoPath = x }),NotifyCollectionChangedAction.Add);
                                shelfViewModel.Total = sd.Total;
                                continue;
                            }
                            if (sd.ProdCategoryId == 200000427)//优先判断是不是调味油陈列
                            {
                                shelfViewModel.Rate = sd.OurCompanyRate;
                                shelfViewModel.PhotoUrls.AddRange(sd.PhotoUrls?.Select(x => new PhotoViewItem<string> { PhotoPath = x }),NotifyCollectionChangedAction.Add);
                                shelfViewModel.Total = sd.Total;
                                continue;
                            }
                            shelfViewModel.Rate = sd.OurCompanyRate;
                            shelfViewModel.PhotoUrls.AddRange(sd.PhotoUrls?.Select(x => new PhotoViewItem<string> { PhotoPath = x }),NotifyCollectionChangedAction.Add);
                            shelfViewModel.Total = sd.Total;
                        }
                    }
                    else
                    {
                        // When no draft entry has this shelf's Id, the first draft entry with
                        // category 200000427 is used instead.
                        shelfDraft = draftData?.Shelfs?.FirstOrDefault(x => x.Id == shelfModel.Id)  ??
                                     draftData?.Shelfs?.FirstOrDefault(x => x.ProdCategoryId == 200000427);
                        // In edit mode, the rate, total, Olivoila rate and both photo lists are
                        // all restored from that single entry.
                        if (shelfDraft != null)
                        {
                            shelfViewModel.Rate = shelfDraft.OurCompanyRate;
                            shelfViewModel.PhotoUrls.AddRange(
                                shelfDraft.PhotoUrls?.Select(x => new PhotoViewItem<string> { PhotoPath = x }),NotifyCollectionChangedAction.Add);
                            shelfViewModel.Total = shelfDraft.Total;
                            shelfViewModel.OlivoilaRate = shelfDraft.OlivoilaRate;
                            shelfViewModel.OlivoilaPhotoUrls.AddRange(
                                shelfDraft.OlivoilaPhotoUrls?.Select(x => new PhotoViewItem<string> { PhotoPath = x }),NotifyCollectionChangedAction.Add);
                        }
                    }

                    shelfViewModels.Add(shelfViewModel);
                }
            }

            // Added even when empty, so Shelfs stays aligned with TabModels.
            ShelfViewModel.Shelfs.Add(shelfViewModels);
        }

        private void InitSkuDetailVm(SaleStandardProductLine productLine, SaleStandardCommitDto draftData)
        {
            var skuDetailViewModels = new List<SKUDetailItemViewModel>();

            if (productLine.DetailSkuDtos.HasItems())
            {
                foreach (var skuModel in productLine.DetailSkuDtos)
                {
                    // The template supplies the minimum and suggested prices and the default
                    // key-SKU flag.
                    var skuDetailViewModel = new SKUDetailItemViewModel
                    {
                        Id = skuModel.Id,
                        WaterContentList = _waterContent,
                        Name = GetGroupName(skuModel.ProdLineName, skuModel.ProdBrandName, skuModel.ProdCategoryName,
                            skuModel.ProdBreedName, skuModel.ProdName),
                        MinimumPrice = skuModel.MinimumPrice,
                        SuggestPrice = skuModel.SuggestPrice,
                        IsKeySku = skuModel.IsKeySku,
                        IsShowDetail = IsShowDetail
                    };
                    var skuDraft = draftData?.SkuDetails?.FirstOrDefault(x => x.Id == skuModel.Id);
                    if (skuDraft != null)
                    {
                        skuDetailViewModel.IsDistribution = skuDraft.IsDistribution;
                        skuDetailViewModel.IsPriceDisruption = skuDraft.IsPriceDisruption;
                        // A draft value replaces the template's IsKeySku, so a user's earlier
                        // choice wins.
                        skuDetailViewModel.IsKeySku = skuDraft.IsKeySKU;
                        skuDetailViewModel.RealPrice = skuDraft.PromotionPrice;
                        skuDetailViewModel.ImageUrls.AddRange(
                            skuDraft.PhotoUrls?.Select(x => new PhotoViewItem<string> {PhotoPath = x}),NotifyCollectionChangedAction.Add);
                    }

                    skuDetailViewModels.Add(skuDetailViewModel);
                }
            }

            // Added even when empty, so SkuDetails stays aligned with TabModels.
            SKUDetailViewModel.SkuDetails.Add(skuDetailViewModels);
        }

        private void InitExhibitionVm(SaleStandardProductLine productLine, SaleStandardCommitDto draftData)
        {
            var exhibitionViewModels = new List<ExhibitionItemViewModel>();

            if (productLine.ExhibitionDtos.HasItems())
            {
                foreach (var exhibitionModel in productLine.ExhibitionDtos)
                {
                    var exhibitionViewModel = new ExhibitionItemViewModel
                    {
                        Id = exhibitionModel.Id,
                        WaterContentList = _waterContent,

                        IsShowDetail = IsShowDetail,
                        Title = GetGroupName(exhibitionModel.ProdLineName, exhibitionModel.ProdBrandName,
                            exhibitionModel.ProdCategoryName, exhibitionModel.ProdBreedName, exhibitionModel.ProdName),
                    };
                    // Exhibition rows are matched to draft entries by Id; unmatched rows start
                    // empty.
                    var exhibitionDraft = draftData?.Exhibitions?.FirstOrDefault(x => x.Id == exhibitionModel.Id);
                    if (exhibitionDraft != null)
                    {
                        exhibitionViewModel.Total = exhibitionDraft.Total;
                        exhibitionViewModel.OutCompanyCount = exhibitionDraft.OurCompanyCount;
                        exhibitionViewModel.PhotoUrls.AddRange(exhibitionDraft.PhotoUrls?
                            .Select(x => new PhotoViewItem<string> {PhotoPath = x}),NotifyCollectionChangedAction.Add);
                    }

                    exhibitionViewModels.Add(exhibitionViewModel);
                }
            }

            // Added even when empty, so the exhibition lists stay aligned with TabModels.
            ExhibitionViewModel.All.Add(exhibitionViewModels);
        }

        private void InitMerchandisingVm(SaleStandardProductLine productLine, SaleStandardCommitDto draftData)
        {
            var merchandisingViewModels = new List<MerchandisingItemViewModel>();
            if (productLine.MerchandisingDtos.HasItems())
            {
                foreach (var merchandisingModel in productLine.MerchandisingDtos)
                {
                    var merchandisingViewModel = new MerchandisingItemViewModel
                    {
                        Id = merchandisingModel.Id,
                        WaterContentList = _waterContent,
                        Title = GetGroupName(merchandisingModel.ProdLineName, merchandisingModel.ProdBrandName,
                            merchandisingModel.ProdCategoryName, merchandisingModel.ProdBreedName, merchandisingModel.ProdName),
                    };
                    // Tags are built from MaterialName, and each tag takes its Id from Material at
                    // the same position, so Material must have at least as many items as
                    // MaterialName.
                    merchandisingViewModel.Tags =
                        merchandisingModel.MaterialName.Select(x =>new Tag { Name = x }).ToList();
                    var index = 0;
                    foreach (var tag in merchandisingViewModel.Tags)
                    {
                        tag.Id = merchandisingModel.Material[index];
                        index++;
                    }
                    var merchandisingDraft = draftData?.Merchandisings?.FirstOrDefault(x => x.Id == merchandisingModel.Id);
                    if (merchandisingDraft != null)
                    {
                        if (merchandisingDraft.SelectedTags.HasItems())
                        {
                            // Detail mode matches stored tags by tag Id, while edit mode matches
                            // by tag Name, which is the form SetMerchandisingCommitDto writes into
                            // drafts.
                            if (IsShowDetail)
                                merchandisingViewModel.Tags.Where(x => merchandisingDraft.SelectedTags.Contains(x.Id))
                                    .ToList().ForEach(x => x.IsSelected = true);
                            else
                                merchandisingViewModel.Tags.Where(x => merchandisingDraft.SelectedTags.Contains(x.Name))
                                    .ToList().ForEach(x => x.IsSelected = true);
                        }

                        // The draft Count is shown as stored; on save, SetMerchandisingCommitDto
                        // recomputes Count as the number of selected tags.
                        merchandisingViewModel.Count = merchandisingDraft.Count;
                        merchandisingViewModel.PhotoUrls.AddRange(
                            merchandisingDraft.PhotoUrls?.Select(x => new PhotoViewItem<string> {PhotoPath = x}),NotifyCollectionChangedAction.Add);
                    }

                    merchandisingViewModels.Add(merchandisingViewModel);
                }
            }

            // Added even when empty, so the merchandising lists stay aligned with TabModels.
            MerchandisingViewModel.All.Add(merchandisingViewModels);
        }

        /// <summary>
        /// 设置固定题目
        /// </summary>
        /// <param name="productLine"></param>
        /// <param name="draftData"></param>
        /// <param name="i"></param>
        private void InitFixQuestionVm(SaleStandardProductLine productLine, SaleStandardCommitDto draftData, int i)
        {
            // The fixed-question answer is one object for the whole standard; only its per-line
            // expiry counts are split by product line.
            var fix = draftData?.FixedQuestionAnswer;

            // The unit is looked up by the exact product-line name, with "" passed as the fallback
            // value.
            var unit = _dicFixQuestionProductLineUnit.TryGetValue(productLine.Name, "");
            var inputVm = new InputStyleViewModel
            {
                ProdLineId = productLine.Id,
                //品项
                Name = productLine.Name,
                //所属单位  
                UnitName = unit,
                //超过2/3保质期的产品数量
                SubName = "超过2/3保质期的产品数量"
            };
            // Restores this line's count of products past two thirds of their shelf life, matched
            // by product-line Id.
            var fixQuestionForProductLine =
                fix?.FixedQuestionForProductLines?.FirstOrDefault(x => x.Id == productLine.Id);
            if (fixQuestionForProductLine != null)
            {
                inputVm.Count = fixQuestionForProductLine.TwoThirdsOfExpirationDateProductCount;
            }
        
           
            
            // One input per line, added in loop order, so ChangeTabDataAsync can pick it by tab
            // index.
            GoldShopViewModel.InputStyleViewModelS.Add(inputVm);

            // The three multi-select groups are shared by all lines, so this restore runs again
            // for each line; marking the same items again changes nothing.
            var tcwzSelected = fix?.StackExhibitionLocation;
            if (tcwzSelected.HasItems())
            {
                GoldShopViewModel.TcwzItems.Where(x => tcwzSelected.Contains(x.Text)).ToList()
                    .ForEach(x => x.IsSelect = true);
            }

            var pptcSelected = fix?.ExhibitionBrands;
            if (pptcSelected.HasItems())
            {
                GoldShopViewModel.PptcItems.Where(x => pptcSelected.Contains(x.Text)).ToList()
                    .ForEach(x => x.IsSelect = true);
            }

            var sdhSelected = fix?.Merchandising;
            if (sdhSelected.HasItems())
            {
                GoldShopViewModel.SdhItems.Where(x => sdhSelected.Contains(x.Text)).ToList()
                    .ForEach(x => x.IsSelect = true);
            }
        }

        /// <summary>
        /// Writes the texts of the selected items in the three shared groups, and one expiry count
        /// per product line, into a single fixed-question answer.
        /// </summary>
        private void SetFixQuestionCommitDto(SaleStandardCommitDto commitDto)
        {
            var commitFqa = new FixedQuestionCommitDto
            {
                StackExhibitionLocation = GoldShopViewModel.TcwzItems.Where(x => x.IsSelect).Select(x => x.Text)
                    .ToList(),
                ExhibitionBrands = GoldShopViewModel.PptcItems.Where(x => x.IsSelect).Select(x => x.Text).ToList(),
                Merchandising = GoldShopViewModel.SdhItems.Where(x => x.IsSelect).Select(x => x.Text).ToList(),
                FixedQuestionForProductLines = GoldShopViewModel?.InputStyleViewModelS?.Select(x => new FixedQuestionForProductLine
                {
                    Id = x.ProdLineId,
                    TwoThirdsOfExpirationDateProductCount = x.Count,
                   
                }).ToList()
            };

            // The oil and rice poster photo lists are not set here.
            commitDto.FixedQuestionAnswer = commitFqa;
        }

        /// <summary>
        /// Pairs every SKU count row with its template DTO by Id to copy the template's base
        /// fields.
        /// </summary>
        private void SetDistributeSkuCommitDto(SaleStandardCommitDto commitDto)
        {
            // 品项SKU
            var allSaleSkuModels = StandarDto.SaleStandardProductLines?
                .SelectMany(x => x.SaleskuDtos).ToList();
            // Flattening the per-line lists gives rows in tab order, matching the flattened order
            // of the templates.
            var skuTargetVms = SKUTargetViewModel.SKUTargets?
                .SelectMany(x => x).ToList();
            var saleSkus = new List<SaleStandardSaleskuCommitDto>();
            foreach (var distributeSkuVm in skuTargetVms)
            {
                var saleSku = new SaleStandardSaleskuCommitDto
                {
                    OurCompanyCount = distributeSkuVm.TargetCount
                };
                // First throws if no template has this Id, so each row must have been built from a
                // DTO of the loaded standard.
                var saleSkuModel = allSaleSkuModels.First(x => x.Id == distributeSkuVm.Id);
                saleSku.SetBaseFields(saleSkuModel);
                saleSkus.Add(saleSku);
            }

            commitDto.Saleskus = saleSkus;
        }


        /// <summary>
        /// 设置SKU详情提交 
        /// </summary>
        /// <param name="commitDto"></param>
        private void SetSkuDetailCommitDto(SaleStandardCommitDto commitDto)
        {
            // Flattens the SKU detail templates of every product line for the Id lookup below.
            var allSkuModels = StandarDto.SaleStandardProductLines?
                .SelectMany(x => x.DetailSkuDtos).ToList();
            var skuDetailVms = SKUDetailViewModel.SkuDetails
                ?.SelectMany(x => x).ToList();
            var skus = new List<SaleStandardSkuDetailCommitDto>();
            foreach (var skuDetailVm in skuDetailVms)
            {
                var sku = new SaleStandardSkuDetailCommitDto
                {
                    IsDistribution = skuDetailVm.IsDistribution,
                    IsPriceDisruption = skuDetailVm.IsPriceDisruption,
                    IsKeySKU = skuDetailVm.IsKeySku,
                    PromotionPrice = skuDetailVm.RealPrice,
                    PhotoUrls = skuDetailVm.ImageUrls?.Select(x => x.PhotoPath).ToList()
                };
                // First throws when the row's Id is not among the templates.
                var skuModel = allSkuModels.First(x => x.Id == skuDetailVm.Id);
                sku.SetBaseFields(skuModel);
                // PromotePrice comes from the template's MinimumPrice, using 0 when it is null;
                // PromotionPrice above holds the price the user entered.
                sku.PromotePrice = skuModel.MinimumPrice??0;
                skus.Add(sku);
            }

            commitDto.SkuDetails = skus;
        }

        /// <summary>
        /// 设置货架陈列提交
        /// </summary>
        /// <param name="commitDto"></param>
        private void SetShelfCommitDto(SaleStandardCommitDto commitDto)
        {
            // Also includes any shelf entry that IniShelfVm added to a product line, so the added
            // row with Id 9999 can be matched.
            var allShelfModels = StandarDto.SaleStandardProductLines?
                .SelectMany(x => x.ShelfDtos).ToList();
            var shelfVms = ShelfViewModel.Shelfs
                ?.SelectMany(x => x).ToList();
            var shelfs = new List<DetailShelfCommitDto>();
            foreach (var shelfVm in shelfVms)
            {
                var shelf = new DetailShelfCommitDto
                {
                    OurCompanyRate = shelfVm.Rate,
                    PhotoUrls = shelfVm.PhotoUrls?.Select(x => x.PhotoPath).ToList(),
                    OlivoilaRate = shelfVm.OlivoilaRate,
                    OlivoilaPhotoUrls = shelfVm.OlivoilaPhotoUrls?.Select(x => x.PhotoPath).ToList(),
                    Total = shelfVm.Total
                  
                };
                // First throws when the row's Id is not among the shelf templates.
                var shelfModel = allShelfModels.First(x => x.Id == shelfVm.Id);
                shelf.SetBaseFields(shelfModel);
                shelfs.Add(shelf);
            }

            commitDto.Shelfs = shelfs;
        }

        /// <summary>
        /// 设置宣传展示提交
        /// </summary>
        /// <param name="commitDto"></param>
        private void SetExhibitionCommitDto(SaleStandardCommitDto commitDto)
        {
            // Flattens the exhibition templates of every line for the Id lookup below.
            var allExhibitionModels = StandarDto.SaleStandardProductLines?
                .SelectMany(x => x.ExhibitionDtos).ToList();
            var exhibitionVms = ExhibitionViewModel.All
                ?.SelectMany(x => x).ToList();
            var exhibitions = new List<SaleStandardExhibitionCommitDto>();
            foreach (var exhibitionVm in exhibitionVms)
            {
                var exhibition = new SaleStandardExhibitionCommitDto
                {
                    OurCompanyCount = exhibitionVm.OutCompanyCount,
                    Total = exhibitionVm.Total,
                    PhotoUrls = exhibitionVm.PhotoUrls.Select(x => x.PhotoPath).ToList(),
                };
                // First throws when the row's Id is not among the exhibition templates.
                var exhibitionModel = allExhibitionModels.First(x => x.Id == exhibitionVm.Id);
                exhibition.SetBaseFields(exhibitionModel);
                exhibitions.Add(exhibition);
            }

            commitDto.Exhibitions = exhibitions;
        }

        /// <summary>
        /// 设置陈列陈列提交
        /// </summary>
        /// <param name="commitDto"></param>
        private void SetMerchandisingCommitDto(SaleStandardCommitDto commitDto)
        {
            // Flattens the merchandising templates of every line for the Id lookup below.
            var allmerchandisingModels = StandarDto.SaleStandardProductLines?
                .SelectMany(x => x.MerchandisingDtos).ToList();
            var merchandisingVms = MerchandisingViewModel.All
                ?.SelectMany(x => x).ToList();
            var merchandisings = new List<SaleStandardMerchandisingCommitDto>();
            foreach (var merchandisingVm in merchandisingVms)
            {
                // Selected tags are written by Name, and their count becomes Count; for example, 2
                // selected tags give Count 2.
                var selectedTags = merchandisingVm.Tags.Where(x => x.IsSelected).ToList();
                var merchandising = new SaleStandardMerchandisingCommitDto
                {
                    Count = selectedTags.Count,
                    SelectedTags = selectedTags.Select(x => x.Name).ToList(),
                    PhotoUrls = merchandisingVm.PhotoUrls.Select(x => x.PhotoPath).ToList()
                };
                // First throws when the row's Id is not among the merchandising templates.
                var merchandisingModel = allmerchandisingModels.First(x => x.Id == merchandisingVm.Id);
                merchandising.SetBaseFields(merchandisingModel);
                merchandisings.Add(merchandising);
            }

            commitDto.Merchandisings = merchandisings;
        }

        /// <summary>
        /// 处理各维度附件地址 
        /// </summary>
        /// <param name="commitDto"></param>
        /// <returns></returns>
        private async Task ProcessImageUrlAsync(SaleStandardCommitDto commitDto)
        {
            // Uploads run one after another, section by section, and rewrite each photo list
            // inside commitDto in place.
            foreach (var exhibition in commitDto.Exhibitions)
            {
                await ProcessAsync(exhibition.PhotoUrls);
            }

            foreach (var merchandising in commitDto.Merchandisings)
            {
                await ProcessAsync(merchandising.PhotoUrls);
            }

            foreach (var skuDetail in commitDto.SkuDetails)
            {
                await ProcessAsync(skuDetail.PhotoUrls);
            }

            foreach (var shelf in commitDto.Shelfs)
            {
                await ProcessAsync(shelf.PhotoUrls);
                await ProcessAsync(shelf.OlivoilaPhotoUrls);
            }


            // The fixed-question poster lists are processed last, after every per-row list.
            await ProcessAsync(commitDto.FixedQuestionAnswer.OilPosterPhotoUrls);
            await ProcessAsync(commitDto.FixedQuestionAnswer.RicePosterPhotoUrls);
        }


        /// <summary>
        /// Returns the product name when it has text; otherwise it joins the non-empty line, brand,
        /// category and breed names with "/".
        /// </summary>
        private string GetGroupName(string prodLineName, string prodBrandName = "", string prodCategoryName = "",
            string prodBreedName = "", string productName = "")
        {
            if (!string.IsNullOrWhiteSpace(productName))
            {
                return productName;
            }
            else
            {
                // Example: line "A", empty brand, category "C" and breed "D" give "A/C/D"; an
                // empty line with brand "B" gives "/B".
                var name = new StringBuilder();
                if (!string.IsNullOrEmpty(prodLineName))
                {
                    name.Append(prodLineName);
                }
    
                if (!string.IsNullOrEmpty(prodBrandName))
                {
                    name.Append("/" + prodBrandName);
                }
    
                if (!string.IsNullOrEmpty(prodCategoryName))
                {
                    name.Append("/" + prodCategoryName);
                }
    
                if (!string.IsNullOrEmpty(prodBreedName))
                {
                    name.Append("/" + prodBreedName);
                }
    
                
                // The other parts are checked with IsNullOrEmpty, so a part made only of
                // whitespace is still added.
                return name.ToString();
            }
        }


        /// <summary>
        /// 产线根据程序排序
        /// </summary>
        /// <param name="prodLineId"></param>
        /// <param name="prodLineName"></param>
        /// <param name="prodLineCode"></param>
        /// <returns></returns>
        private int ProdLineSort(long prodLineId, string prodLineName, string prodLineCode)
        {
            // Names that contain no key keep -1 and are placed last by the descending sort.
            int sort = -1;
            // Score = 7 - value, where 7 is the number of keys; a name containing 油 and no earlier
            // key scores 6.
            var dic = new Dictionary<string, int>
            {
                { "调味", 5 },
                { "挂面", 4 },
                { "醋", 7 },
                { "酱", 6 },
                { "面", 3 },
                { "油", 1 },
                { "米", 2 },
            };

            // Keys are tried in the dictionary's enumeration order and the first key found in the
            // name wins, so a name holding several keys takes the one met first.
            foreach (var pair in dic)
            {
                if (prodLineName.Contains(pair.Key))
                {
                    sort = (dic.Count) - pair.Value;
                    break;
                }
            }

            return sort;
        }

        /// <summary>
        /// Replaces each local file path in the list with the relative path returned by uploading
        /// that file, keeping the same list instance.
        /// </summary>
        private async Task ProcessAsync(List<string> sourceUrls)
        {
            // A list for which HasItems is false is left untouched, so there are no uploads for
            // it.
            if (sourceUrls.HasItems())
            {
                var photoUrls = new List<string>();
                foreach (var sourceUrl in sourceUrls)
                {
                    FileInfo fileInfo = new FileInfo(sourceUrl);
                    // The upload is named with FileInfo.Name, which is the last part of the path;
                    // for example, /a/b/photo.jpg gives photo.jpg.
                    var result = await _fileService.UploadImages(sourceUrl, fileInfo.Name, true, "销售标准");
                    photoUrls.Add(result.RelativePath);
                }
                // The list is changed only after every upload has returned, so a failed upload
                // leaves the original paths in place.
                sourceUrls.Clear();
                sourceUrls.AddRange(photoUrls);
            }
        }

        #endregion
    }
}
