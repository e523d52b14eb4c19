/*
 * Lets the user choose up to nine home-page quick functions and save their order. Items holds the
 * chosen functions and AllItems holds the rest. The constructor fills both in the background.
 * AddCommand and DeleteCommand move a function from one list to the other and recompute
 * ItemsBgHeight each time. SaveAsync sends Items in their current order to IUserService and calls
 * CommitSucceed when the save reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Main
{
    public class FeatureSetViewModel : ViewModelBase
    {
        /// <summary>
        /// Height of one row of up to five items. ItemsBgHeight is always a whole multiple of it.
        /// </summary>
        private static float _itemsHeight = 110f;
        
        private float _itemsBgHeight = 110f;

        public float ItemsBgHeight
        {
            get => _itemsBgHeight;
            set => SetProperty(ref _itemsBgHeight, value);
        }

        private IUserService _userService;

        public ObservableRangeCollection<WMFuction> Items { get; set; } = new ObservableRangeCollection<WMFuction>();
        
        public ObservableRangeCollection<WMFuction> AllItems { get; } = new ObservableRangeCollection<WMFuction>();

        public Func<List<WMFuction>, Task> CommitSucceed;
        
        public FeatureSetViewModel()
        {
            _userService = GetService<IUserService>();
            InitFunctionsByuser();
        }

        public ICommand SaveCommitCommand => new Command(async () => await SaveAsync());

        public ICommand ItemLongPressCommand => new Command(() =>
        {
        });

        public ICommand DeleteCommand => new Command<WMFuction>((item) =>
        {
            Items.Remove(item);
            AllItems.Add(item);
            // One row for up to five items, otherwise Count / 5 + 1 rows. For example, 5 items
            // give 110, while 6 or 9 items give 2 × 110 = 220.
            ItemsBgHeight = Items.Count <= 5 ? _itemsHeight : _itemsHeight * (Items.Count / 5 + 1);
        });

        public ICommand AddCommand => new Command<WMFuction>((item) =>
        {
            // The check is Count > 8, so an add is refused once nine items are present, which
            // makes nine the maximum.
            if (Items.Count > 8)
            {
                DialogService.Toast("最多添加9个常用菜单", ToastPosition.Top);
                return;
            }
            AllItems.Remove(item);
            Items.Add(item);
            ItemsBgHeight = Items.Count <= 5 ? _itemsHeight : _itemsHeight * (Items.Count / 5 + 1);
        });

        public async Task SaveAsync()
        {
            var index = 0;
            List<SaveFuctionRequest> saveFunctions = new List<SaveFuctionRequest>();
            foreach (var fuction in Items)
            {
                var docodeJson = new SaveFuctionRequest();
                docodeJson.PageCode = (string)HomPageCodes.QuickNavi;
                docodeJson.FuncCode = (string)fuction.Code;
                // Sort is the item's position in Items, starting at 0, so the saved order matches
                // the order shown.
                docodeJson.Sort = index;
                saveFunctions.Add(docodeJson);
                index++;
            }

            DialogService.ShowLoading("正在保存。。");
            try
            {
                var success = await _userService.SaveFuctionsAsync(saveFunctions);
                if (success)
                {
                    // CommitSucceed receives null, not the list. When success is false, nothing is
                    // shown.
                    CommitSucceed?.Invoke(null);
                }
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast("保存失败，" + GetMessageForHttpException(e), ToastPosition.Top);
            }
            finally
            {
                // Hides the loading dialog whether the save succeeded, returned false or threw.
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// async void cannot be awaited by the constructor and passes no exceptions to its caller,
        /// so load errors are caught here and shown as a toast.
        /// </summary>
        private async void InitFunctionsByuser()
        {
            try
            {
                await Task.Run(async () =>
                {
                    var userFunctions = await FunctionalAuthHelper.Instance.GetHomeFastNaviFunctionsAsync();
                    var allFunctions = FunctionalAuthHelper.Instance.FindFunction(MoudleDefine.Home.FastNavi.Value).Children;
                    // Except removes the functions the user already has, using WMFuction's
                    // equality. The result is a new list, so Children itself is not changed.
                    allFunctions = allFunctions.Except(userFunctions).ToList();
                    // These collections are filled on the UI thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Items.AddRange(userFunctions);
                        ItemsBgHeight = Items.Count <= 5 ? _itemsHeight : _itemsHeight * (Items.Count / 5 + 1);
                        AllItems.AddRange(allFunctions);
                    });
                    return (userFunctions, allFunctions);
                });
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Top);
            }
        }
    }
}
