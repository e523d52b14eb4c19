/*
 * Base for picker pages that show DTOs wrapped as MultiSelectItem rows, in single or multi mode
 * depending on which constructor ran. Subclasses load the DTOs and decide each row's text and
 * checked state, and LoadDataAsync wraps them for the paging base. In single mode a tap passes
 * that row's DTO to SingleCallback and pops the page. In multi mode a tap toggles the row, and
 * commit passes all selected DTOs to MultiCallback before popping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    public partial interface MultiSelectViewModel
    {
    }

    public abstract class MultiSelectViewModel<Dto> : BaseListPagingViewModel<MultiSelectItem<Dto>>, MultiSelectViewModel
    {
        public MultiSelectViewModel(Action<Dto> callback)
        {
            IsMultiSelectModel = false;
            SingleCallback = callback;
        }

        public MultiSelectViewModel(Action<List<Dto>> callback)
        {
            IsMultiSelectModel = true;
            MultiCallback = callback;
        }

        public Action<Dto> SingleCallback { get; }

        public Action<List<Dto>> MultiCallback { get; }

        public bool IsMultiSelectModel { get; }

        public string SearchText { get; set; }

        public string PlaceHolder { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Each read builds a new Command, which calls StartSearch and so RefreshAsync unless a
        /// subclass overrides StartSearch.
        /// </summary>
        public ICommand SearchCommand => new Command(() =>
        {
            StartSearch();
        });

        protected virtual void StartSearch()
        {
            RefreshAsync();
        }

        protected abstract Task<List<Dto>?> LoadDtoAsync(int pageNumber, CancellationToken cancellationToken = default);

        protected override async Task<List<MultiSelectItem<Dto>>?> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        { 
            // A null DTO list stays null rather than becoming empty; IsChecked and GetText run
            // once per DTO when its page loads.
            return await LoadDtoAsync(pageNumber, cancellationToken).ContinueWith(task =>
            {
                var dtos = task.Result;
                return dtos?.Select(dto => new MultiSelectItem<Dto>(dto) {
                    IsSelected = IsChecked(dto),
                    Text = GetText(dto)
                }).ToList();
            });
        }

        protected abstract bool IsChecked(Dto dto);

        protected abstract string GetText(Dto dto);

        protected virtual void OnItemSelectedChange(MultiSelectItem<Dto> item)
        {

        }

        protected override async void OnCommitClick()
        {
            // Only rows currently in ItemsSource count, and they are passed on in list order.
            var result = ItemsSource.Where(item => item.IsSelected).Select(item => item.OriginalData)?.ToList();
            MultiCallback?.Invoke(result);
            await NavigationHelper.PopPageAsync();
        }

        public ICommand ItemClickCommand => new Command<MultiSelectItem<Dto>>(async item =>
        {
            if (!IsMultiSelectModel)
            {
                SingleCallback?.Invoke(item.OriginalData);
                await NavigationHelper.PopPageAsync();
            }
            else
            {
                // The row is toggled before OnItemSelectedChange, so overrides see the new
                // IsSelected value.
                item.IsSelected = !item.IsSelected;
                OnItemSelectedChange(item);
            }
        });
    }
}
