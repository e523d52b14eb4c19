/*
 * Extends the binding recycler adapter with one footer row after the bound items, shown only while
 * load-more is enabled and the list has items. The footer's status decides which of its four child
 * views is visible. Binding the footer in Idle switches it to Loading and runs LoadMoreCommand.
 * Reloading runs ReloadingCommand. The failed view's tap sets Reloading through the status
 * property, which rebinds the footer and so starts the reload. LoadMoreRecyclerView pushes its
 * commands, enabled flag and status into this adapter.
 */
using Android.Views;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Extension;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;
using System.Windows.Input;
using static AndroidX.Core.View.ViewCompat;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace LanvoBex.Mobile.Droid.Control
{
    /// <summary>
    /// 自定义的Adapter实现加载更多逻辑
    /// </summary>
    public class AdapterWapper : MvxExtRecyclerAdapter
    {
        /// <summary>
        /// Footer view type, also checked by LoadMoreDecoration to recognise the footer row.
        /// </summary>
        internal const int ITEM_TYPE_LOAD_MORE = 9999;

        /// <summary>
        /// 加载更多逻辑
        /// </summary>
        bool _isLoadMoreEnabled = false;
        /// <summary>
        /// 加载更多的状态
        /// </summary>
        LoadMoreStatus _loadMoreStatus = LoadMoreStatus.Idle;

        public AdapterWapper() 
        { 
        }

        /// <summary>
        /// 加载更多的状态
        /// </summary>
        internal LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                // The new status is stored first so that the rebind below reads it.
                _loadMoreStatus = value;
                if (IsLoadMoreEnabled)
                {
                    // Rebinding the last row (the footer) lets OnBindViewHolder react to the new
                    // status, for example running Reload for Reloading. While disabled, the value
                    // is only stored for the footer's next bind.
                    NotifyItemChanged(ItemCount - 1);
                }
            }
        }

        /// <summary>
        /// 加载更多
        /// </summary>
        public void LoadMore()
        {
            if (LoadMoreCommand?.CanExecute(null) ?? false)
            {
                LoadMoreCommand.Execute(null);
            }
        }

        /// <summary>
        /// 重载
        /// </summary>
        public void Reload()
        {
            if (ReloadingCommand?.CanExecute(null) ?? false)
            {
                ReloadingCommand.Execute(null);
            }
        }

        /// <summary>
        /// 加载更多的命令
        /// </summary>
        public System.Windows.Input.ICommand LoadMoreCommand { get; set; }

        /// <summary>
        /// 重载命令
        /// </summary>
        public ICommand ReloadingCommand { get; set; }

        /// <summary>
        /// 是否允许"加载更多"
        /// </summary>
        internal bool IsLoadMoreEnabled
        {
            get => _isLoadMoreEnabled;
            set
            {
                // The footer position is derived from ItemCount after the field has been updated.
                if (_isLoadMoreEnabled == value) return;
                _isLoadMoreEnabled = value;

                // With no bound items the footer is never counted, so there is no row to announce.
                if (ItemCount <= 0) return;

                if (value)
                {
                    // ItemCount now includes the footer. With 5 bound items it returns 6, so the
                    // insert is announced at position 5.
                    NotifyItemInserted(ItemCount - 1);
                }
                else
                {
                    // ItemCount no longer includes the footer. With 5 bound items it returns 5,
                    // which is the position the footer had.
                    NotifyItemRemoved(ItemCount);
                }
            }
        }

        /// <summary>
        /// 重写ItemCount逻辑(处理添加了下页Item后的Item计数)
        /// </summary>
        public override int ItemCount
        {
            get
            {
                // Counts only the bound data items. For example, 10 items with load-more enabled
                // report 11.
                var itemCount = base.ItemCount;
                //如果列表是空
                if (itemCount <= 0) return 0;

                //添加"加载更多"
                return IsLoadMoreEnabled ? itemCount + 1 : itemCount;
            }
        }

        /// <summary>
        /// The footer type is returned only for the last position while enabled. Every other
        /// position keeps the type chosen by the base adapter.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            //定义一种"加载更多"的Item Type，避免与其他Item Type冲突
           if(IsLoadMoreEnabled && position == ItemCount - 1) return ITEM_TYPE_LOAD_MORE;
            
            return base.GetItemViewType(position);
        }

        public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            //判断是否为下页Item的布局,载入对应布局，创建ViewHolder
            if (viewType == ITEM_TYPE_LOAD_MORE)
            {
                // The holder gets this adapter so the failed view's tap can change the status.
                return new LoadMoreViewHolder(this, parent);
            }

            return base.OnCreateViewHolder(parent, viewType);
        }

        public override void OnBindViewHolder(ViewHolder holder, int position)
        {
            //处理数据绑定
            if (holder is LoadMoreViewHolder viewHolder)
            {
                // Writes the field rather than the property, so this bind does not raise another
                // NotifyItemChanged. An Idle footer becomes Loading, meaning that scrolling the
                // footer into view is what starts loading the next page.
                _loadMoreStatus = (LoadMoreStatus == LoadMoreStatus.Idle) ? LoadMoreStatus.Loading : LoadMoreStatus;

                //加载更多过程中,执行一次加载更多命令
                if (_loadMoreStatus == LoadMoreStatus.Loading)
                {
                    LoadMore();
                }
                else if (LoadMoreStatus == LoadMoreStatus.Reloading)
                {
                    // Reloading is set by tapping the failed view.
                    Reload();
                }

                // The holder shows the view that matches the status as it stands after the switch
                // above.
                viewHolder.OnBind(_loadMoreStatus);
            }
            else
            {
                base.OnBindViewHolder(holder, position);
            }
        }

        /// <summary>
        /// 额外添加的Item布局
        /// </summary>
        class LoadMoreViewHolder : ViewHolder
        {
            /// <summary>
            /// Holds the four state views of the footer layout, found once when the holder is
            /// created.
            /// </summary>
            AdapterWapper _adapter;
            View _idle;
            View _progress;
            View _end;
            View _failed;

            /// <summary>
            /// Runtime handle constructor. The fields stay unset on this path.
            /// </summary>
            public LoadMoreViewHolder(nint javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Inflates the footer layout against the parent without attaching it, because
            /// RecyclerView attaches the view itself.
            /// </summary>
            public LoadMoreViewHolder(AdapterWapper adapter, ViewGroup parent) : base(LayoutInflater.From(parent.Context).Inflate(Core.Resource.Resource.Layout.layout_load_more_item, parent, false))
            {
                _adapter = adapter;
                _idle = ItemView.FindViewById(Core.Resource.Resource.Id.layout_load_more_idle);
                _progress = ItemView.FindViewById(Core.Resource.Resource.Id.layout_load_more_loading);
                _end = ItemView.FindViewById(Core.Resource.Resource.Id.layout_load_more_end);
                _failed = ItemView.FindViewById(Core.Resource.Resource.Id.layout_load_more_fail);

                // Setting the status through the property triggers the footer rebind that runs
                // Reload, but only while load-more is enabled.
                _failed.SetClickListener(v =>
                {
                    adapter.LoadMoreStatus = LoadMoreStatus.Reloading;
                });
            }

            /// <summary>
            /// Exactly one view is visible for each status, and Reloading uses the same progress
            /// view as Loading. Hidden views use Invisible, so they keep their layout space.
            /// </summary>
            internal void OnBind(LoadMoreStatus loadMoreStatus)
            {
                _idle.Visibility = (loadMoreStatus == LoadMoreStatus.Idle) ? ViewStates.Visible : ViewStates.Invisible;
                _progress.Visibility = (loadMoreStatus == LoadMoreStatus.Loading || loadMoreStatus == LoadMoreStatus.Reloading) ? ViewStates.Visible : ViewStates.Invisible;
                _end.Visibility = (loadMoreStatus == LoadMoreStatus.End) ? ViewStates.Visible : ViewStates.Invisible;
                _failed.Visibility = (loadMoreStatus == LoadMoreStatus.Failed) ? ViewStates.Visible : ViewStates.Invisible;
            }
        }
    }
}
