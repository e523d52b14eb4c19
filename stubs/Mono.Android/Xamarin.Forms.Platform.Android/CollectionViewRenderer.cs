// Stand-in for Xamarin.Forms.Platform.Android's CollectionView renderer: a RecyclerView that shows a CollectionView's
// items (and its header and footer). Its adapter (GroupableItemsViewAdapter) reads the items source, makes an item
// content view for each position and binds the item's view (made from the item template, with the item as its
// binding context; a plain label of the item without one) into it, rendered by the renderer its type has (if any).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using AndroidX.RecyclerView.Widget;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
    {
        public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement)
        {
        }
    }

    public interface IItemsViewSource : IDisposable
    {
        int Count { get; }

        bool HasHeader { get; set; }

        bool HasFooter { get; set; }

        object GetItem(int position);

        bool IsHeader(int position);

        bool IsFooter(int position);
    }

    public interface IGroupableItemsViewSource : IItemsViewSource
    {
    }

    /// <summary>The items of an items source, with a position before them for a header and one after for a footer.</summary>
    internal sealed class ListItemsSource : IGroupableItemsViewSource
    {
        private readonly IEnumerable _items;
        private readonly NotifyCollectionChangedEventHandler _changed;

        public ListItemsSource(IEnumerable items, NotifyCollectionChangedEventHandler changed)
        {
            _items = items;
            _changed = changed;
            if (items is INotifyCollectionChanged observable && changed != null) observable.CollectionChanged += changed;
        }

        private List<object> Items => _items?.Cast<object>().ToList() ?? new List<object>();

        public int Count => Items.Count + (HasHeader ? 1 : 0) + (HasFooter ? 1 : 0);

        public bool HasHeader { get; set; }

        public bool HasFooter { get; set; }

        public bool IsHeader(int position) => HasHeader && position == 0;

        public bool IsFooter(int position) => HasFooter && position == Count - 1;

        public object GetItem(int position)
        {
            var index = position - (HasHeader ? 1 : 0);
            var items = Items;
            return index >= 0 && index < items.Count ? items[index] : null;
        }

        public void Dispose()
        {
            if (_items is INotifyCollectionChanged observable && _changed != null) observable.CollectionChanged -= _changed;
        }
    }

    /// <summary>The native view that holds one item's view.</summary>
    public class ItemContentView : global::Android.Views.ViewGroup
    {
        public ItemContentView(Context context) : base(context)
        {
        }

        /// <summary>The renderer of the item's view.</summary>
        public IVisualElementRenderer Content { get; private set; }

        /// <summary>The item's Forms view (the renderer's element, or the view itself when it has no renderer).</summary>
        public View FormsView { get; private set; }

        internal void RealizeContent(View view)
        {
            ClearContent();
            FormsView = view;
            Content = Platform.CreateRendererWithContext(view, Context);
            if (Content != null) Platform.SetRenderer(view, Content);
            var native = Content?.View;
            if (native != null) AddView(native);
        }

        internal void ClearContent()
        {
            var native = Content?.View;
            if (native != null) RemoveView(native);
            Content = null;
            FormsView = null;
        }
    }

    public class TemplatedItemViewHolder : RecyclerView.ViewHolder
    {
        public TemplatedItemViewHolder(ItemContentView itemContentView) : base(itemContentView)
        {
            ItemContentView = itemContentView;
        }

        public ItemContentView ItemContentView { get; }

        private readonly DataTemplate _template;

        /// <summary>A holder whose view is made from the item template (per item, when bound).</summary>
        public TemplatedItemViewHolder(ItemContentView itemContentView, DataTemplate template, bool isSelectionEnabled = true) : this(itemContentView)
        {
            _template = template;
        }

        /// <summary>Shows the item: the template's view for it, bound to it, in the holder's view.</summary>
        public void Bind(object itemBindingContext, ItemsView itemsView)
        {
            var template = _template is DataTemplateSelector selector ? selector.SelectTemplate(itemBindingContext, itemsView) : _template;
            var view = template?.CreateContent() as View;
            if (view == null) return;
            view.BindingContext = itemBindingContext;
            itemsView?.AddLogicalChild(view);
            ItemContentView.RealizeContent(view);
        }
    }

    public class GroupableItemsViewAdapter<TItemsView, TItemsViewSource> : RecyclerView.Adapter
        where TItemsView : GroupableItemsView
        where TItemsViewSource : IGroupableItemsViewSource
    {
        private readonly Func<View, Context, ItemContentView> _createItemContentView;

        public GroupableItemsViewAdapter(TItemsView itemsView, Func<View, Context, ItemContentView> createItemContentView = null)
        {
            ItemsView = itemsView;
            _createItemContentView = createItemContentView ?? ((view, context) => new ItemContentView(context));
            ItemsSource = (TItemsViewSource)(IGroupableItemsViewSource)new ListItemsSource(itemsView.ItemsSource, (s, e) => NotifyDataSetChanged())
            {
                HasHeader = itemsView is StructuredItemsView structured && structured.Header != null,
                HasFooter = itemsView is StructuredItemsView withFooter && withFooter.Footer != null
            };
        }

        protected TItemsView ItemsView { get; }

        public TItemsViewSource ItemsSource { get; }

        public override int ItemCount => ItemsSource.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType) =>
            new TemplatedItemViewHolder(_createItemContentView(null, parent.Context));

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is TemplatedItemViewHolder templated)) return;
            View view;
            if (ItemsSource.IsHeader(position))
                view = Make((ItemsView as StructuredItemsView)?.Header, (ItemsView as StructuredItemsView)?.HeaderTemplate);
            else if (ItemsSource.IsFooter(position))
                view = Make((ItemsView as StructuredItemsView)?.Footer, (ItemsView as StructuredItemsView)?.FooterTemplate);
            else
                view = Make(ItemsSource.GetItem(position), ItemsView.ItemTemplate);
            templated.ItemContentView.RealizeContent(view);
        }

        /// <summary>The view of an item: from its template (a selector chooses one), else the item if it is a view,
        /// else a label of it.</summary>
        private View Make(object item, DataTemplate template)
        {
            if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, ItemsView);
            View view = template?.CreateContent() as View ?? item as View ?? new Label { Text = item?.ToString() };
            if (!(item is View)) view.BindingContext = item;
            view.Parent = ItemsView;
            return view;
        }
    }

    public class CollectionViewRenderer : RecyclerView, INativeElementRenderer
    {
        private GroupableItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource> _adapter;

        public CollectionViewRenderer(Context context) : base(context)
        {
        }

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        public VisualElement Element => ItemsView;

        protected GroupableItemsView ItemsView { get; private set; }

        AView INativeElementRenderer.NativeControl => this;

        AView IVisualElementRenderer.View => this;

        void INativeElementRenderer.SetElement(VisualElement element) => SetElement(element);

        public void SetElement(VisualElement element)
        {
            var old = ItemsView;
            if (old != null) old.PropertyChanged -= OnPropertyChanged;
            ItemsView = element as GroupableItemsView;
            if (ItemsView != null) ItemsView.PropertyChanged += OnPropertyChanged;
            UpdateAdapter();
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(old, element));
        }

        protected virtual GroupableItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource> CreateAdapter() =>
            new GroupableItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource>(ItemsView);

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs changedProperty)
        {
            if (changedProperty.PropertyName == Xamarin.Forms.ItemsView.ItemsSourceProperty.PropertyName
                || changedProperty.PropertyName == Xamarin.Forms.ItemsView.ItemTemplateProperty.PropertyName
                || changedProperty.PropertyName == StructuredItemsView.HeaderProperty.PropertyName
                || changedProperty.PropertyName == StructuredItemsView.FooterProperty.PropertyName)
                UpdateAdapter();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e) => OnElementPropertyChanged(sender, e);

        private void UpdateAdapter()
        {
            _adapter?.ItemsSource?.Dispose();
            _adapter = ItemsView == null ? null : CreateAdapter();
            SetAdapter(_adapter);
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>The CarouselView renderer: the items side by side, one position at a time (the carousel's position).</summary>
    public class CarouselViewRenderer : CollectionViewRenderer
    {
        public CarouselViewRenderer(Context context) : base(context)
        {
        }
    }
}
