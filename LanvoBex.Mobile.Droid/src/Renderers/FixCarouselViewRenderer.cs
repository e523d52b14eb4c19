/*
 * Shows a FixCarouselView on Android by hosting a ViewPager2 inside this FrameLayout and keeping
 * the two in step both ways. SetElement subscribes to the element, builds the pager and its
 * RecyclerView adapter over ItemsSource, and scrolls to the first Position. Later changes to
 * Position, CurrentItem, page limit, swipe and ItemsSource reach the pager through
 * Element_PropertyChanged. User swipes travel back through the page-change callback, which writes
 * Position and CurrentItem with SetValueFromRenderer.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;

using LanvoBex.Mobile.Droid;
using LanvoBex.Mobile.Droid.Renderers;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

using AView = Android.Views.View;
using ALayoutChangeEventArgs = Android.Views.View.LayoutChangeEventArgs;
using ViewPager2Widget = AndroidX.ViewPager2.Widget.ViewPager2;
using AForms = Xamarin.Forms.Platform.Android.Platform;
using AColor = Android.Graphics.Color;
using PointF = Xamarin.Forms.Point;
using LanvoBex.Mobile.Core.Controls;
using MvvmCross.Binding.Extensions;

namespace LanvoBex.Mobile.Droid.Renderers
{
    /// <summary>
    /// Acts as the renderer itself: this FrameLayout is the native view and ViewGroup the tracker
    /// lays out, with the pager as its only child.
    /// </summary>
    public class FixCarouselViewRenderer : FrameLayout, IVisualElementRenderer, IRegisterable
    {
        /// <summary>
        /// Holds the LabelFor value the view had before SetLabelFor first ran, so that a later null
        /// id can restore it.
        /// </summary>
        private int? _defaultLabelFor;

        public FixCarouselViewRenderer(Context context)
            : base(context)
        {
        }

        ViewPager2Widget Control { get; set; }

        /// <summary>
        /// Kept apart from Control.Adapter so that ItemsSource changes can go straight to it; stays
        /// null if the pager was built without an element.
        /// </summary>
        CarouselViewAdapter Adapter { get; set; }

        VisualElement IVisualElementRenderer.Element => Element;

        /// <summary>
        /// Set in SetElement by casting, so an element of another type leaves this null and the
        /// update methods return early.
        /// </summary>
        public FixCarouselView Element { get; private set; }

        public VisualElementTracker Tracker { get; set; }

        public ViewGroup ViewGroup => this;

        public AView View => this;

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

        /// <summary>
        /// Scrolls only when Position is a valid index into ItemsSource; a negative or too large
        /// value leaves the pager where it is.
        /// </summary>
        private void UpdateFromPosition()
        {
            if (Element == null)
            { return; }
            if (Element.Position >= 0 && Element.Position < Element.ItemsSource.Count())
            {
                ScrollTo(Element.Position);
            }
        }

        /// <summary>
        /// Finds CurrentItem in ItemsSource by reference comparison and scrolls only if its index
        /// differs from Position. With items A, B, C, Position 0 and CurrentItem C, the loop ends
        /// with position 2 and the pager moves there. A repeated item resolves to its last index;
        /// an item not found keeps Position, so nothing scrolls.
        /// </summary>
        private void UpdateFromCurrentItem()
        {
            if (Element == null)
            { return; }
            if (Element.CurrentItem != null)
            {
                var itemSource = Element.ItemsSource as IEnumerable<object>;
                if (itemSource != null)
                {
                    int position = Element.Position;
                    for (int i = 0; i < itemSource.Count(); i++)
                    {
                        if (Element.CurrentItem == itemSource.ElementAt(i))
                        {
                            position = i;
                        }
                    }
                    if (position != Element.Position)
                    {
                        ScrollTo(position);
                    }
                }
            }
        }

        /// <summary>
        /// Checks against the adapter's own count, 0 when no adapter is attached, so a three-item
        /// pager accepts only 0, 1 and 2.
        /// </summary>
        private void ScrollTo(int position)
        {
            if (Element == null)
            { return; }
            if (position >= 0)
            {
                if (position < (Control.Adapter?.ItemCount ?? 0))
                {
                    Control.SetCurrentItem(position, Element.IsScrollAnimated);
                }
            }
        }

        /// <summary>
        /// The adapter is built only when Element is set, which is why SetElement assigns Element
        /// first. The page-change callback is registered in every case.
        /// </summary>
        protected ViewPager2Widget CreateNativeControl()
        {
            var pager = new ViewPager2Widget(Context);
            if (Element != null)
            {
                pager.OffscreenPageLimit = Element.PageScreenLimit;
                pager.UserInputEnabled = Element.IsSwipeEnabled;
                Adapter = new CarouselViewAdapter(Element.ItemsSource, Element.ItemTemplate, Element);
                pager.Adapter = Adapter;
            }
            pager.RegisterOnPageChangeCallback(new CarouselPageChangedCallback(this));
            return pager;
        }

        /// <summary>
        /// Measures this FrameLayout with the caller's measure-spec constraints and reports that
        /// size with no minimum.
        /// </summary>
        public SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            Measure(widthConstraint, heightConstraint);
            return new SizeRequest(new Size(MeasuredWidth, MeasuredHeight), Size.Zero);
        }

        /// <summary>
        /// ElementChanged is raised first, with the current Element as old and the incoming one as
        /// new, before any state changes.
        /// </summary>
        public void SetElement(VisualElement element)
        {
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(Element, element));

            // A null element tears down: the pager loses its adapter, the adapter drops its
            // collection subscription through the null ItemsSource, and the child views are
            // removed.
            if (element == null)
            {
                if (Control != null)
                {
                    Control.Adapter = null;
                    if (Adapter != null)
                    {
                        Adapter.ItemsSource = null;
                    }
                    RemoveAllViews();
                }
                if (Element != null)
                {
                    Element.PropertyChanged -= Element_PropertyChanged;
                }
                return;
            }
            // Element must be set before CreateNativeControl, because that method reads it to
            // build the adapter.
            element.PropertyChanged += Element_PropertyChanged;
            Element = element as FixCarouselView;
            var view = CreateNativeControl();
            Control = view;
            Tracker = new VisualElementTracker(this);
            AddView(Control, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
            // Runs after the pager and adapter exist, since ScrollTo checks the adapter's item
            // count.
            UpdateFromPosition();
        }

        /// <summary>
        /// Routes each property change to the matching pager update, then re-raises every change,
        /// handled or not, through ElementPropertyChanged.
        /// </summary>
        private void Element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == FixCarouselView.PositionProperty.PropertyName)
            {
                UpdateFromPosition();
            }
            else if (e.PropertyName == FixCarouselView.CurrentItemProperty.PropertyName)
            {
                UpdateFromCurrentItem();
            }
            else if (e.PropertyName == FixCarouselView.PageScreenLimitProperty.PropertyName)
            {
                if (Control != null)
                {
                    Control.OffscreenPageLimit = Element.PageScreenLimit;
                }
            }
            else if (e.PropertyName == FixCarouselView.IsSwipeEnabledProperty.PropertyName)
            {
                if (Control != null)
                {
                    Control.UserInputEnabled = Element.IsSwipeEnabled;
                }
            }
            else if (e.PropertyName == FixCarouselView.ItemsSourceProperty.PropertyName)
            {
                // The adapter setter moves its collection subscription to the new list and
                // refreshes all pages.
                Adapter.ItemsSource = Element.ItemsSource as IEnumerable<object>;
            }
            ElementPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(e.PropertyName));
        }

        /// <summary>
        /// The first call caches the original LabelFor; a null id restores that value, any other id
        /// replaces it.
        /// </summary>
        public void SetLabelFor(int? id)
        {
            if (_defaultLabelFor == null)
            {
                _defaultLabelFor = LabelFor;
            }
            LabelFor = (int)(id ?? _defaultLabelFor);
        }

        public void UpdateLayout() => Tracker?.UpdateLayout();
    }

    class CarouselViewAdapter : RecyclerView.Adapter
    {
        IEnumerable _itemsSource;

        DataTemplate _dataTemplate;

        Xamarin.Forms.CarouselView _element;

        /// <summary>
        /// _itemsSource is never null, because the constructor and the setter both put an empty
        /// list in place of null.
        /// </summary>
        public override int ItemCount => _itemsSource.Count();

        internal CarouselViewAdapter(IEnumerable itemsSource, DataTemplate dataTemplate, Xamarin.Forms.CarouselView element)
        {
            _dataTemplate = dataTemplate;
            _element = element;
            ItemsSource = (IEnumerable)itemsSource ?? new List<object>();
        }

        /// <summary>
        /// Unhooks the old collection's change event, stores the new source, refreshes all pages,
        /// then hooks the new source if it raises change events; the getter is private.
        /// </summary>
        public IEnumerable ItemsSource
        {
            private get
            {
                return _itemsSource;
            }
            set
            {
                if (_itemsSource is INotifyCollectionChanged oldNotifyCollectionChanged)
                {
                    oldNotifyCollectionChanged.CollectionChanged -= NotifyCollectionChanged_CollectionChanged;
                }
                _itemsSource = value ?? new List<object>();
                NotifyDataSetChanged();
                if (value is INotifyCollectionChanged notifyCollectionChanged)
                {
                    notifyCollectionChanged.CollectionChanged += NotifyCollectionChanged_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Maps changes to the narrowest notification: adding two items at index 3 gives
        /// NotifyItemRangeInserted(3, 2), and a single-item move becomes NotifyItemMoved.
        /// Replacements, resets and multi-item moves refresh everything; Add or Remove events with
        /// no items send nothing.
        /// </summary>
        private void NotifyCollectionChanged_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var newItemsCount = e.NewItems?.Count ?? 0;
            var oldItemsCount = e.OldItems?.Count ?? 0;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (newItemsCount > 0)
                    {
                        NotifyItemRangeInserted(e.NewStartingIndex, newItemsCount);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (oldItemsCount > 0)
                    {
                        NotifyItemRangeRemoved(e.OldStartingIndex, oldItemsCount);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    NotifyDataSetChanged();
                    break;
                case NotifyCollectionChangedAction.Move:
                    if (oldItemsCount == 1 && newItemsCount == 1)
                    {
                        NotifyItemMoved(e.OldStartingIndex, e.NewStartingIndex);
                    }
                    else
                    {
                        NotifyDataSetChanged();
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                default:
                    NotifyDataSetChanged();
                    break;
            }
        }

        /// <summary>
        /// Binds the item at that position, with the element, to holders of the expected type; any
        /// other holder is left untouched.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is TemplatedItemViewHolder holder1)
            {
                holder1.Bind(_itemsSource.ElementAt(position), _element);
            }
        }

        /// <summary>
        /// Every holder gets a full-size ItemContentView and the adapter's template, so each page
        /// fills the pager.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new TemplatedItemViewHolder(
                new ItemContentView(parent.Context)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
                },
                _dataTemplate,
                false);
        }
    }

    /// <summary>
    /// Holds an ItemContentView that BindItem clears and refills for each item it is given.
    /// </summary>
    class CarouselViewHolder : RecyclerView.ViewHolder
    {
        DataTemplate _template;

        ItemContentView _container;

        Xamarin.Forms.CarouselView _element;

        Context _context;

        public CarouselViewHolder(Context context, DataTemplate template, ViewGroup parent, Xamarin.Forms.CarouselView element)
            : base(new ItemContentView(context)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
                })
        {
            _container = ItemView as ItemContentView;
            _element = element;
            _template = template;
            _context = context;
        }

        /// <summary>
        /// SelectDataTemplate lets a selector choose a template per item. The view gets the item as
        /// BindingContext and keeps an existing renderer; otherwise one is created with the stored
        /// context and attached before it is added.
        /// </summary>
        internal void BindItem(object item)
        {
            var content = _template.SelectDataTemplate(item, _element)?.CreateContent() as Xamarin.Forms.View;
            content.BindingContext = item;
            _container.RemoveAllViews();

            var renderer = content.GetRenderer();
            if (renderer == null)
            {
                renderer = AForms.CreateRendererWithContext(content, _context);
                AForms.SetRenderer(content, renderer);
            }
            _container.AddView(renderer as AView);
        }
    }

    class CarouselPageChangedCallback : ViewPager2Widget.OnPageChangeCallback
    {
        private FixCarouselViewRenderer _renderer;
        public CarouselPageChangedCallback(FixCarouselViewRenderer renderer)
        {
            _renderer = renderer;
        }

        /// <summary>
        /// Writes Position and CurrentItem only when they differ from the element's values, so a
        /// page the element already asked for is not written again. Positions past the end of
        /// ItemsSource are ignored.
        /// </summary>
        public override void OnPageSelected(int position)
        {
            base.OnPageSelected(position);
            if (_renderer.Element != null)
            {
                var itemsSource = _renderer.Element.ItemsSource as IEnumerable<object>;
                if (itemsSource != null && position < itemsSource.Count())
                {
                    if (position != _renderer.Element.Position)
                    {
                        _renderer.Element.SetValueFromRenderer(FixCarouselView.PositionProperty, position);
                    }

                    var itemSelected = itemsSource.ElementAt(position);
                    if (itemSelected != _renderer.Element.CurrentItem)
                    {
                        _renderer.Element.SetValueFromRenderer(FixCarouselView.CurrentItemProperty, itemSelected);
                    }
                }
            }
        }
    }
}
