/*
 * Binding adapter that creates each row holder as an MvxExtViewHolder with its own binding
 * context, then raises OnViewHolderCreated so subscribers can adjust the new holder. Detaching
 * from the RecyclerView clears every subscriber. MvxExtViewHolder leaves out the base
 * detach-from-window handling, and MvxExtRecyclerView uses this adapter by default.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace LanvoBex.Mobile.Droid.Control
{
    /// <summary>
    /// 自定义适配器
    /// 目的:去除Adapter中对于ItemView赋值的冲突--需要与MvxExtViewHolder配合
    /// 创建自定义ViewHolder事件
    /// </summary>
    public class MvxExtRecyclerAdapter : MvxRecyclerAdapter
    {
        /// <summary>
        /// Requires a parent view, for its Context, and an adapter BindingContext. It throws
        /// ArgumentNullException or InvalidOperationException when either is missing.
        /// </summary>
        public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (parent == null)
                throw new ArgumentNullException(nameof(parent), "parent is null, cannot get Android Context.");

            if (BindingContext == null)
                throw new InvalidOperationException("BindingContext is null. Cannot inflate view for ViewHolder");

            // Each holder gets a new binding context built from the parent's Context and the
            // adapter's shared inflater holder.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var view = InflateViewForHolder(parent, viewType, bindingContext);

            // The holder's Id records the view type it was created for.
            var viewHolder = new MvxExtViewHolder(view, bindingContext)
            {
                Id = viewType
            };

            // Subscribers receive the holder and its view type right after creation, before
            // RecyclerView binds it to any position.
            OnViewHolderCreated?.Invoke(new MvxViewHolderCreateArg(viewHolder, viewType));

            return viewHolder;
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
        }

        /// <summary>
        /// Objects that are not ViewHolders, or holders without an item view, return early and skip
        /// the base attach handling.
        /// </summary>
        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            if (!(holder is ViewHolder viewHolder) || viewHolder.ItemView == null)
                return;

            base.OnViewAttachedToWindow(holder);
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            // Handlers attached before a detach are dropped and must subscribe again if the
            // adapter is attached to another RecyclerView.
            OnViewHolderCreated = null; //解除绑定已绑定ViewHolder引用
            base.OnDetachedFromRecyclerView(recyclerView);
        }


        /// <summary>
        /// Raised once for each holder created in OnCreateViewHolder.
        /// </summary>
        public virtual event Action<MvxViewHolderCreateArg> OnViewHolderCreated;
    }

    /// <summary>
    /// 自定义ViewHolder
    /// 主要保证数据上下文在ViewHolder和View中的正确传递
    /// </summary>
    public class MvxExtViewHolder : MvxRecyclerViewHolder
    {
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
        }

        public override void OnDetachedFromWindow()
        {
            //由目前版本的MvvmCross的OnDetachedFromWindow导致解绑语法错误取消内部调用
        }

        public MvxExtViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected MvxExtViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
    }

    /// <summary>
    /// Event data for OnViewHolderCreated: the new holder and the view type it was created for.
    /// </summary>
    public class MvxViewHolderCreateArg : EventArgs
    {
        public MvxViewHolderCreateArg(ViewHolder viewHolder, int itemViewType)
        {
            ViewHolder = viewHolder;
            ItemViewType = itemViewType;
        }

        public ViewHolder ViewHolder { get; }

        public int ItemViewType { get; }
    }

    [Android.Runtime.Register("lanvobex.mobile.droid.control.MvxExtRecyclerView")]
    public class MvxExtRecyclerView : MvxRecyclerView
    {
        /// <summary>
        /// Layout constructor. It installs an MvxExtRecyclerAdapter so rows get MvxExtViewHolder
        /// instances.
        /// </summary>
        public MvxExtRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, new MvxExtRecyclerAdapter())
        {
        }

        public MvxExtRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle, new MvxExtRecyclerAdapter())
        {
        }

        protected MvxExtRecyclerView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxExtRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle, adapter)
        {
        }
    }
}
