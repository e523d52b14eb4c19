/*
 * Android renderer for PhotoCollectionView that adds drag-to-reorder to the native RecyclerView.
 * An ItemTouchHelper with TouchCallback asks the element, through PhotoElement, whether an item
 * may move and whether a swap is allowed. It then moves the item in the source IList while the
 * list's CollectionChanged handlers are detached, so only the RecyclerView's own move notification
 * is seen. The adapter is built with FixItemContentView cells, which reset an item view's
 * BindingContext when that view is removed.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Droid.Renderers;
using Xamarin.Forms.Platform.Android;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(PhotoCollectionView), typeof(PhotoCollectionViewRenderer))]
namespace LanvoBex.Mobile.Droid.Renderers
{
    public class PhotoCollectionViewRenderer : CollectionViewRenderer
    {
        public PhotoCollectionViewRenderer(Context context) : base(context)
        {
            // The view fills the parent's width and wraps its content's height; the touch helper
            // can be attached to this renderer because the renderer is itself the RecyclerView.
            LayoutParameters = new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.WrapContent);
            // PhotoElement is kept in step with the current element through this event, because
            // TouchCallback reads everything through it.
            ElementChanged += PhotoCollectionViewRenderer_ElementChanged;
            itemTouchHelper = new ItemTouchHelper(new TouchCallback(this));
            itemTouchHelper.AttachToRecyclerView(this);
        }
        public PhotoCollectionView PhotoElement { get; set; }
        ItemTouchHelper itemTouchHelper;

        void PhotoCollectionViewRenderer_ElementChanged(object sender, VisualElementChangedEventArgs e)
        {
            ((PhotoCollectionViewRenderer)sender).PhotoElement = e.NewElement as PhotoCollectionView;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs changedProperty)
        {
            base.OnElementPropertyChanged(sender, changedProperty);
        }
        /// <summary>
        /// Finds, by reflection, the public adapter constructor that takes a cell factory and
        /// passes it a factory that always makes a FixItemContentView, ignoring the view argument.
        /// If that constructor isn't found or reflection reports an argument error, the default
        /// adapter from base.CreateAdapter is used.
        /// </summary>
        protected override Xamarin.Forms.Platform.Android.GroupableItemsViewAdapter<Xamarin.Forms.GroupableItemsView, Xamarin.Forms.Platform.Android.IGroupableItemsViewSource> CreateAdapter()
        {
            try
            {
                var ctor = typeof(Xamarin.Forms.Platform.Android.GroupableItemsViewAdapter<Xamarin.Forms.GroupableItemsView, Xamarin.Forms.Platform.Android.IGroupableItemsViewSource>).GetConstructor(
                    BindingFlags.Public | BindingFlags.Instance,
                    null,
                    new Type[] { typeof(Xamarin.Forms.GroupableItemsView), typeof(Func<Xamarin.Forms.View, Context, Xamarin.Forms.Platform.Android.ItemContentView>) },
                    null
                );
                if (ctor != null)
                {
                    Func<Xamarin.Forms.View, Context, Xamarin.Forms.Platform.Android.ItemContentView> temp = (view, context) => new FixItemContentView(context);
                    return (Xamarin.Forms.Platform.Android.GroupableItemsViewAdapter<Xamarin.Forms.GroupableItemsView, Xamarin.Forms.Platform.Android.IGroupableItemsViewSource>)ctor.Invoke(new object[] { ItemsView, temp });
                }
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }

            return base.CreateAdapter();
        }
        /// <summary>
        /// Connects ItemTouchHelper to the element: it decides for each item whether dragging is
        /// allowed and applies each accepted move to the data source.
        /// </summary>
        class TouchCallback : ItemTouchHelper.Callback
        {
            PhotoCollectionViewRenderer nativeView;
            public TouchCallback(PhotoCollectionViewRenderer nativeView)
            {
                this.nativeView = nativeView;
            }
            public override int GetMovementFlags(RecyclerView p0, RecyclerView.ViewHolder p1)
            {
                // Items the element refuses to move get no flags, so they can't be dragged at all;
                // other items drag in all four directions and never swipe.
                if (!nativeView.PhotoElement.CanMove(p1.LayoutPosition))
                {
                    return ItemTouchHelper.Callback.MakeMovementFlags(0, 0);
                }
                var moveFlags = ItemTouchHelper.Up | ItemTouchHelper.Down | ItemTouchHelper.Start | ItemTouchHelper.End;
                var swipeFlags = 0;
                return ItemTouchHelper.Callback.MakeMovementFlags(moveFlags, swipeFlags);
            }
            /// <summary>
            /// Returning true tells ItemTouchHelper the move was made; false is returned when the
            /// source isn't an IList or the element rejects the swap, and it leaves the item in
            /// place.
            /// </summary>
            public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
            {
                var list = (nativeView.PhotoElement.ItemsSource as IList) ?? null;
                if (list != null)
                {
                    var isValidate = nativeView.PhotoElement.CanSwitchChange(viewHolder.LayoutPosition, target.LayoutPosition);
                    if (isValidate)
                    {
                        // The RecyclerView is told about the move before the data changes, using
                        // adapter positions that still count the header.
                        recyclerView.GetAdapter().NotifyItemMoved(viewHolder.LayoutPosition, target.LayoutPosition);

                        // When there is a header, adapter positions count it as item 0, so one is
                        // subtracted: dragging position 3 onto position 1 moves list index 2 to
                        // index 0.
                        var header = (nativeView.PhotoElement.Header != null) ? 1 : 0;
                        var fromIndex = viewHolder.LayoutPosition - header;
                        var toIndex = target.LayoutPosition - header;

                        var value = list[fromIndex];
                        object notifyCollectionChanged = null;
                        FieldInfo collectionChangedFieldInfo = null;
                        if (list is INotifyCollectionChanged incc)
                        {
                            // Walks from the runtime type up through its base types, because the
                            // event's private backing field may be declared on an ancestor. The
                            // handlers of the first matching field are saved, and the field is set
                            // to null.
                            for (Type type = incc.GetType(); type != null; type = type.BaseType)
                            {

                                collectionChangedFieldInfo = type.GetField("CollectionChanged", BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
                                if (collectionChangedFieldInfo != null && collectionChangedFieldInfo.FieldType.IsAssignableFrom(typeof(NotifyCollectionChangedEventHandler)))
                                {
                                    notifyCollectionChanged = collectionChangedFieldInfo.GetValue(incc);
                                    collectionChangedFieldInfo.SetValue(incc, null);
                                    break;
                                }
                            }
                        }


                        // With the handlers detached, the remove and the insert raise no
                        // CollectionChanged, so listeners don't see a second change on top of the
                        // NotifyItemMoved already sent.
                        list.RemoveAt(fromIndex);
                        list.Insert(toIndex, value);

                        // Restores the saved handlers; when no backing field was found, the list's
                        // events have already fired as usual.
                        if (collectionChangedFieldInfo != null)
                            collectionChangedFieldInfo.SetValue(list, notifyCollectionChanged);

                        return true;
                    }
                }
                return false;
            }

            public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
            {
            }
            /// <summary>
            /// Each read of this property runs PhotoLongPressCommand, if there is one, before
            /// returning whether a long press starts a drag.
            /// </summary>
            public override bool IsLongPressDragEnabled
            {
                get
                {
                    nativeView.PhotoElement?.PhotoLongPressCommand?.Execute(null);
                    return nativeView.PhotoElement.LongTouchToMove;
                }
            }
        }
    }
    /// <summary>
    /// Item cell that remembers the renderer whose view is its Content. When that view is removed,
    /// the cell gives its element a new, empty BindingContext, so the detached element no longer
    /// stays bound to the item it last showed.
    /// </summary>
    public class FixItemContentView : Xamarin.Forms.Platform.Android.ItemContentView
    {
        Xamarin.Forms.Platform.Android.IVisualElementRenderer _content;
        public FixItemContentView(Context context) : base(context)
        {
        }

        public override void AddView(Android.Views.View child)
        {
            // Only the child that is the current Content's view is recorded; other children are
            // added without being tracked.
            if (Content?.View == child)
            {
                _content = this.Content;
            }

            base.AddView(child);
        }

        public override void RemoveView(Android.Views.View view)
        {
            if (_content?.View == view)
            {
                _content.Element.BindingContext = new object();
                _content = null;
            }

            base.RemoveView(view);
        }
    }
    /// <summary>
    /// Observer that holds a PhotoCollectionView; its single override, OnItemRangeMoved, takes no
    /// action.
    /// </summary>
    class CollectionAdapterObserver : RecyclerView.AdapterDataObserver
    {
        PhotoCollectionView _element;
        internal CollectionAdapterObserver(PhotoCollectionView photoCollectionView)
        {
            _element = photoCollectionView;
        }



        public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
        {
        }
    }
}
