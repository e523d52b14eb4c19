/*
 * Pick-list view model that loads items page by page through a caller-supplied Delegate, filtered
 * by Keyword, and keeps one item marked as selected. SearchCommand cancels any running search and
 * reloads from page 1, and LoadCommand appends the next page. Both go through LoadAsync, which a
 * single static semaphore serializes across every instance. Picking an item, directly or through
 * the item's own callback, updates the Selected flags and passes the item to SelectCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class GeneralDataPickViewModel:DataPickBaseViewModel<GeneralPickItemModel>
    {
        /// <summary>
        /// Because this is static, only one LoadAsync of any instance calls the delegate at a time.
        /// </summary>
        private static readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);
        private string _keyword;

        public GeneralDataPickViewModel()
        {
        }

        private bool _showSearchBox;
       
        internal GeneralPickDataDelegate Delegate { get; set; }
        internal int PageSize { get; set; } = 50;

        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        public bool ShowSearchBox
        {
            get => _showSearchBox;
            set => SetProperty(ref _showSearchBox, value);
        }


        private int PageNumber { get; set; }


        private CancellationTokenSource _searchCancellation;

        /// <summary>
        /// Cancels the previous search's token, if there is one, and creates a fresh source whose
        /// token the next search uses.
        /// </summary>
        private void Cancel()
        {
            if (_searchCancellation != null && !_searchCancellation.IsCancellationRequested)
                _searchCancellation.Cancel();
            _searchCancellation = new CancellationTokenSource();
        }

        public ICommand SearchCommand => new AsyncCommand(async () =>
        {
            // A new search restarts paging; LoadAsync asks for page 1 when it clears the items.
            PageNumber = 0;
            Cancel();
            await LoadAsync(true, _searchCancellation.Token);
        });

        public ICommand LoadCommand => new AsyncCommand(async () =>
        {
            if (IsBusy)
                return;
            // If fewer than PageSize items are loaded, for example 30 with PageSize 50, no further
            // page is requested.
            if (Items.Count < PageSize)
            {
                return;
            }

            await LoadAsync(false, default);
        });

        public override ICommand SelectCommand => new Command<GeneralPickItemModel>( model =>
        {
            foreach (var itemModel in Items)
            {
                itemModel.Selected = itemModel.Id == model.Id;
            }
            SelectCallback?.Invoke(model);
        });

        async Task LoadAsync(bool cleanItems, CancellationToken cancellationToken)
        {
            var acquired = false;
            try
            {
                // A cancelled wait throws, the catch below swallows it, and acquired stays false
                // so the semaphore is not released.
                await _semaphoreSlim.WaitAsync(cancellationToken);
                acquired = true;
                // After page 2 has loaded, an append requests page 3, and PageNumber moves to 3
                // only if that page returns items.
                var nextPage = cleanItems ? 1 : PageNumber + 1;
                var models = await Delegate.Invoke(Keyword, nextPage, PageSize, cancellationToken);
                // Old items are cleared only after the new page arrives, so the list is not
                // emptied while the request runs.
                if (cleanItems)
                    Items.Clear();

                if (models?.Count > 0)
                {
                    foreach (var m in models)
                    {
                        var pickItem = new GeneralPickItemModel() 
                        {
                            Id=m.Id,
                            Code=m.Code,
                            Name=m.Name,
                            Properties=m.Properties
                        };
                        pickItem.Selected = pickItem.Id == SelectedId;
                        // Each item's callback goes through SelectCommand, so tapping an item and
                        // running the command have the same effect.
                        pickItem.SelectedCallback = (model) =>
                        {
                            SelectCommand.Execute(model);
                        };
                        Items.Add(pickItem);
                    }
                    PageNumber = nextPage;
                }
 
            }
            catch (Exception)
            {
            }
            finally
            {
                // Load errors are swallowed, and IsBusy is reset whether the load succeeds or
                // fails.
                if (acquired)
                    _semaphoreSlim.Release();
                IsBusy = false;
            }
        }

        public override void Initialize()
        {
            SearchCommand.Execute(null);
        }
    }

    public class GeneralPickItemModel : DataPickItemModel<GeneralPickItemModel>
    {
        public Dictionary<string,object> Properties { get; set; }
    }

    /// <summary>
    /// Has the same four fields that LoadAsync copies from each delegate result into a
    /// GeneralPickItemModel.
    /// </summary>
    public class GeneralPickDataModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public Dictionary<string,object> Properties { get; set; }

    }

}
