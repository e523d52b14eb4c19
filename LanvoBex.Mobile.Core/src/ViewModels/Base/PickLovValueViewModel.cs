/*
 * Loads the list-of-values entries for one type code from the online service, turns them into
 * pickable models with the current code preselected, and puts them in ItemsSource. The user's
 * pick, or a clear, is reported back through the ItemPicked callback. Loading starts only when
 * Init is called, and Init does not wait for it. IsRefreshing is set to true on the main thread
 * before the query and back to false afterwards, whether the query succeeds or fails.
 */
using LanvoBex.Mobile.Core.Models.Base;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    public class PickLovValueViewModel : ViewModelBase
    {
        private IBaseDataService _baseDataService;
        private bool _isRefreshing;
        /// <summary>
        /// GetItemsAsync fills this in one batch and replaces all of its contents on each load.
        /// </summary>
        public ObservableRangeCollection<PickLovValueModel> ItemsSource { get; } =
                        new ObservableRangeCollection<PickLovValueModel>();
        public PickLovValueViewModel()
        {
            _baseDataService = this.GetService<IBaseDataService>();
        }

        /// <summary>
        /// The caller sets this callback. It gets the chosen model, or an empty model from
        /// ClearCommand. While it is null, picks and clears do nothing.
        /// </summary>
        public Action<PickLovValueModel> ItemPicked { get; set; }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }


        public ICommand ItemClickCommand
        {
            get
            {
                // Each read of the property builds a new command. Only the tapped item is marked
                // selected, compared by reference, and every other item is unselected before the
                // pick is reported.
                return new Command<PickLovValueModel>(model =>
                {
                    foreach (var item in ItemsSource)
                    {
                        item.IsSelected = item == model;
                    }
                    this.ItemPicked?.Invoke(model);
                });
            }
        }

        public ICommand ClearCommand
        {
            get
            {
                return new Command(() =>
                {
                    // A new model with no code or name is passed to tell the receiver that no
                    // value is chosen.
                    this.ItemPicked?.Invoke(new PickLovValueModel());
                });
            }
        }

        /// <summary>
        /// Init returns before ItemsSource is filled. For example, Init("X", "A") queries type X
        /// and preselects the entry whose code is "A".
        /// </summary>
        public void Init(string typeCode, string selectedCode)
        {
            GetItemsAsync(typeCode, selectedCode);
        }

        async Task GetItemsAsync(string typeCode, string selectedCode)
        {
            try
            {
                await BeginRefresh();

                var items = await _baseDataService.RunOnlineScope(async (service) =>
                    await service
                        .QueryLovValuesAsync(new Data.Request.Kv.LovValuesQueryCondition
                        {
                            LovTypeCodes = new List<string>
                            {
                                    typeCode
                            }
                        }, this.RequestCancellationTokenSource.Token)
                        .ContinueWith(task =>
                        {
                            // If the query failed, Result rethrows its error, and the catch below
                            // handles it.
                            var ret = task.Result;
                            if (ret == null)
                                return null;

                            return ret.Items.Select(item => new PickLovValueModel
                            {
                                Code = item.Code,
                                TypeCode = item.LovTypeCode,
                                Name = item.Name,
                                IsSelected = item.Code == selectedCode
                            }).ToList();
                        })
                );

                // The old entries are removed and the new ones added in one range, so the list is
                // replaced rather than appended to.
                this.ItemsSource.Clear();
                this.ItemsSource.AddRange(items, NotifyCollectionChangedAction.Add);
            }
            catch (Exception ex)
            {
                // Errors are shown as a toast instead of being passed to the caller.
                base.DialogService.Toast(base.GetMessageForHttpException(ex));
            }

            // This runs after both success and a caught failure, so the refresh indicator is
            // turned off in either case.
            await EndRefresh();
        }

        Task BeginRefresh()
        {
            return MainThread.InvokeOnMainThreadAsync(() => IsRefreshing = true);
        }

        Task EndRefresh()
        {
            return MainThread.InvokeOnMainThreadAsync(() => IsRefreshing = false);
        }
    }
}
