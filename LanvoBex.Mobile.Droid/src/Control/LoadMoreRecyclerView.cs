/*
 * RecyclerView that exposes the load-more commands, enabled flag and status as settable
 * properties. Each value is kept in a local field and also forwarded to the adapter when the
 * adapter is an AdapterWapper. The layout constructors create an AdapterWapper, so a view inflated
 * from XML supports the footer from the start.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using System;
using LanvoBex.Mobile.Core.Controls;

namespace LanvoBex.Mobile.Droid.Control
{
    /// <summary>
    /// The registered Java name is the tag used to place this view in layout XML.
    /// </summary>
    [Register("lanvobex.mobile.droid.control.LoadMoreRecyclerView")]
    public class LoadMoreRecyclerView : MvxExtRecyclerView
    {
        /// <summary>
        /// 是否允许"加载更多"
        /// </summary>
        bool _isLoadMoreEnabled = false;

        /// <summary>
        /// 加载更多的状态
        /// </summary>
        LoadMoreStatus _loadMoreStatus = LoadMoreStatus.Idle;


        System.Windows.Input.ICommand _loadMoreCommand;
        System.Windows.Input.ICommand _reloadCommand;

        /// <summary>
        /// Constructor used by layout inflation. It supplies an AdapterWapper so that the setters
        /// below reach a footer-capable adapter.
        /// </summary>
        public LoadMoreRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, new AdapterWapper())
        {
        }

        public LoadMoreRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, new AdapterWapper())
        {
        }

        /// <summary>
        /// Runtime handle constructor. The base view creates no adapter on this path.
        /// </summary>
        protected LoadMoreRecyclerView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// With an adapter that is not an AdapterWapper, the load-more properties are only stored
        /// locally and have no effect on the list.
        /// </summary>
        public LoadMoreRecyclerView(Context context, IAttributeSet attrs, int defStyle, MvvmCross.DroidX.RecyclerView.IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle, adapter)
        {
        }

        /// <summary>
        /// 加载更多命令
        /// </summary>
        public System.Windows.Input.ICommand LoadMoreCommand
        {
            get => _loadMoreCommand;
            set
            {
                _loadMoreCommand = value;
                // Only the adapter in place at the moment of setting receives the command. The
                // local field keeps the getter working either way.
                if (Adapter is AdapterWapper adapter)
                {
                    adapter.LoadMoreCommand = value;
                }
            }
        }

        /// <summary>
        /// 重载命令
        /// </summary>
        public System.Windows.Input.ICommand ReloadCommand
        {
            get => _reloadCommand;
            set
            {
                _reloadCommand = value;
                if (Adapter is AdapterWapper adapter)
                {
                    adapter.ReloadingCommand = value;
                }
            }
        }

        /// <summary>
        /// 是否允许使用加载更多
        /// </summary>
        public bool LoadMoreEnable
        {
            get => _isLoadMoreEnabled;
            set
            {
                // Assigned even when the value is unchanged. The adapter ignores an equal value,
                // so no duplicate insert or remove is announced.
                _isLoadMoreEnabled = value;
                if (Adapter is AdapterWapper adapter)
                {
                    // The adapter announces the footer's insert or removal to the RecyclerView.
                    adapter.IsLoadMoreEnabled = value;
                }
            }
        }

        /// <summary>
        /// 加载更多的状态
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                _loadMoreStatus = value;
                if (Adapter is AdapterWapper adapter)
                {
                    // The adapter rebinds the footer for the new status. For example, End shows
                    // the end view and Failed shows the tappable failed view.
                    adapter.LoadMoreStatus = value;
                }
            }
        }
    }
}
