// Stand-in for MvvmCross.DroidX.RecyclerView: a RecyclerView whose adapter shows a bound ItemsSource. Each item gets
// a view holder whose view is inflated (with its bindings) from the item template, on a binding context of its own
// whose DataContext is the item; a tap on an item's view runs ItemClick with the item. The adapter follows the
// source's collection changes (on the main thread) and raises MvxViewHolderBound after binding a holder.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace MvvmCross.DroidX.RecyclerView.Model
{
    public class MvxViewHolderBoundEventArgs : EventArgs
    {
        public MvxViewHolderBoundEventArgs(int itemPosition, object dataContext, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            ItemPosition = itemPosition;
            DataContext = dataContext;
            Holder = holder;
        }

        public int ItemPosition { get; }

        public object DataContext { get; }

        public AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder Holder { get; }
    }
}

namespace MvvmCross.DroidX.RecyclerView
{
    public interface IMvxRecyclerAdapter
    {
        IEnumerable ItemsSource { get; set; }

        int ItemTemplateId { get; set; }

        ICommand ItemClick { get; set; }

        IMvxAndroidBindingContext BindingContext { get; set; }
    }

    public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
    {
        object DataContext { get; set; }

        int Id { get; set; }

        event EventHandler<EventArgs> Click;

        void OnAttachedToWindow();

        void OnDetachedFromWindow();
    }

    [Register("mvvmcross.droidx.recyclerview.MvxRecyclerView")]
    public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public MvxRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, new MvxRecyclerAdapter())
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, new MvxRecyclerAdapter())
        {
        }

        /// <summary>The adapter takes the binding context of the layout that makes the list (its items inflate on it).</summary>
        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle)
        {
            if (adapter == null) return;
            adapter.BindingContext ??= MvxAndroidBindingContext.Current;
            Adapter = adapter;
        }

        protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMvxRecyclerAdapter Adapter
        {
            get => GetAdapter() as IMvxRecyclerAdapter;
            set
            {
                var existing = Adapter;
                if (existing == value) return;
                if (value != null && existing != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                    value.ItemClick = existing.ItemClick;
                    value.BindingContext ??= existing.BindingContext;
                }
                SetAdapter((Adapter)value);
            }
        }

        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set
            {
                if (Adapter != null) Adapter.ItemsSource = value;
            }
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateId ?? 0;
            set
            {
                if (Adapter != null) Adapter.ItemTemplateId = value;
            }
        }

        public ICommand ItemClick
        {
            get => Adapter?.ItemClick;
            set
            {
                if (Adapter != null) Adapter.ItemClick = value;
            }
        }
    }

    public class MvxRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter, IMvxRecyclerAdapter
    {
        private IEnumerable _itemsSource;
        private int _itemTemplateId;
        private readonly Handler _main = new Handler(Looper.MainLooper);

        public MvxRecyclerAdapter()
        {
        }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext;
        }

        protected MvxRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMvxAndroidBindingContext BindingContext { get; set; }

        public ICommand ItemClick { get; set; }

        public event Action<MvxViewHolderBoundEventArgs> MvxViewHolderBound;

        public int ItemTemplateId
        {
            get => _itemTemplateId;
            set
            {
                if (_itemTemplateId == value) return;
                _itemTemplateId = value;
                if (_itemsSource != null) NotifyDataSetChanged();
            }
        }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (ReferenceEquals(_itemsSource, value)) return;
                if (_itemsSource is INotifyCollectionChanged oldObservable) oldObservable.CollectionChanged -= OnItemsSourceCollectionChanged;
                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged newObservable) newObservable.CollectionChanged += OnItemsSourceCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        public override int ItemCount => _itemsSource.Count();

        public virtual object GetItem(int viewPosition) => _itemsSource?.ElementAt(viewPosition);

        public override int GetItemViewType(int position) => ItemTemplateId;

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder);
            return new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext) { Id = viewType };
        }

        /// <summary>The item's view, inflated with its bindings from the layout its view type names.</summary>
        protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext) =>
            bindingContext.BindingInflate(viewType, parent, false);

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var dataContext = GetItem(position);
            if (holder is IMvxRecyclerViewHolder viewHolder) viewHolder.DataContext = dataContext;
            MvxViewHolderBound?.Invoke(new MvxViewHolderBoundEventArgs(position, dataContext, holder));
        }

        /// <summary>A holder whose view is shown takes taps (ItemClick with its item).</summary>
        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);
            if (holder is IMvxRecyclerViewHolder viewHolder)
            {
                viewHolder.OnAttachedToWindow();
                viewHolder.Click -= OnItemViewClick;
                viewHolder.Click += OnItemViewClick;
            }
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            if (holder is IMvxRecyclerViewHolder viewHolder)
            {
                viewHolder.Click -= OnItemViewClick;
                viewHolder.OnDetachedFromWindow();
            }
            base.OnViewDetachedFromWindow(holder);
        }

        private void OnItemViewClick(object sender, EventArgs e)
        {
            var dataContext = (sender as IMvxRecyclerViewHolder)?.DataContext;
            if (ItemClick?.CanExecute(dataContext) == true) ItemClick.Execute(dataContext);
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Looper.MainLooper.IsCurrentThread) NotifyDataSetChanged(e);
            else _main.Post(() => NotifyDataSetChanged(e));
        }

        /// <summary>A change of the source, told to the list as the items it touches.</summary>
        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                    NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems?.Count ?? 0);
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                    NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems?.Count ?? 0);
                    break;
                case NotifyCollectionChangedAction.Replace when e.NewStartingIndex >= 0:
                    NotifyItemRangeChanged(e.NewStartingIndex, e.NewItems?.Count ?? 0);
                    break;
                case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0:
                    NotifyItemMoved(e.OldStartingIndex, e.NewStartingIndex);
                    break;
                default:
                    NotifyDataSetChanged();
                    break;
            }
        }
    }

    public class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxRecyclerViewHolder
    {
        private object _cachedDataContext;

        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
        {
            BindingContext = context;
            itemView.Click += (sender, e) => Click?.Invoke(this, EventArgs.Empty);
        }

        protected MvxRecyclerViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext?.DataContext;
            set
            {
                if (BindingContext != null) BindingContext.DataContext = value;
            }
        }

        public int Id { get; set; }

        public event EventHandler<EventArgs> Click;

        /// <summary>Shown again: takes back the item it had when it left the window.</summary>
        public virtual void OnAttachedToWindow()
        {
            if (_cachedDataContext != null && DataContext == null) DataContext = _cachedDataContext;
            _cachedDataContext = null;
        }

        /// <summary>Out of the window: lets go of its item (its bindings stop following it) until shown again.</summary>
        public virtual void OnDetachedFromWindow()
        {
            _cachedDataContext = DataContext;
            DataContext = null;
        }
    }
}
