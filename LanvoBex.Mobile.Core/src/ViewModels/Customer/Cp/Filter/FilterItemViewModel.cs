/*
 * Node in a tree of filter options whose children load lazily from a source that subclasses supply
 * by overriding LoadChildrenFromRemoteAsync. Setting IsSelected starts a load that uses the token
 * given at construction. LoadChildrenAsync adds children at most once, while ReloadChildrenAsync
 * replaces them every time. A null result leaves the children unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter
{
    public class FilterItemViewModel : ViewModelBase
    {
        private bool _isChildrenLoaded;
        private bool _isChildrenLoading;
        private bool _isSelected;
        private CancellationToken _cancellationToken;
        
        public ObservableRangeCollection<FilterItemViewModel> Children { get; } =
            new ObservableRangeCollection<FilterItemViewModel>();

        public FilterItemViewModel(CancellationToken cancellationToken = default)
        {
            _cancellationToken = cancellationToken;
        }

        public string Name { get; set; }

        public long Id { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetProperty(ref _isSelected, value);
                // This runs on every set, even to false or to an unchanged value, but once the
                // children are loaded LoadChildrenAsync does nothing.
                AssertChildrenAsync();
            }
        }

        private async void AssertChildrenAsync()
        {
            await LoadChildrenAsync(_cancellationToken);
        }
        
        /// <summary>
        /// 下级
        /// </summary>
        public async Task LoadChildrenAsync(CancellationToken cancellationToken = default)
        {
            // The loading flag keeps overlapping calls from adding the same children twice. The
            // loaded flag is set only after a non-null result, so a null result allows a later
            // retry.
            if (!_isChildrenLoaded && !_isChildrenLoading)
            {
                _isChildrenLoading = true;
                try
                {
                    var res = await LoadChildrenFromRemoteAsync(cancellationToken).IgnoreExceptionAsync(true);
                    if (res != null)
                    {
                        Children.AddRange(res, NotifyCollectionChangedAction.Add);
                        _isChildrenLoaded = true;
                    }
                }
                finally
                {
                    // The flag is reset in finally so that an exception cannot leave the node
                    // stuck in the loading state.
                    _isChildrenLoading = false;
                }
            }
        }

        /// <summary>
        /// 重载
        /// </summary>
        public async Task ReloadChildrenAsync(CancellationToken cancellationToken = default)
        {
            var res = await LoadChildrenFromRemoteAsync(cancellationToken).IgnoreExceptionAsync(true);
            if (res != null)
            {
                // This replaces the children instead of appending and leaves _isChildrenLoaded as
                // it is.
                Children.ReplaceRange(res);
            }
        }

        /// <summary>
        /// 加载下级区域
        /// </summary>
        public virtual Task<List<FilterItemViewModel>> LoadChildrenFromRemoteAsync(CancellationToken cancellationToken = default)
        {
            // The base returns an empty list, which counts as a finished load with no children.
            return Task.FromResult(new List<FilterItemViewModel>());
        }

        /// <summary>
        /// Only direct children are cleared, and each one set to false also starts its own child
        /// load.
        /// </summary>
        public void ResetSelectState()
        {
            foreach (var child in Children)
            {
                child.IsSelected = false;
            }
        }
    }
}
