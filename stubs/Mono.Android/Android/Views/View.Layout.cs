// Stand-in for more of Android.Views.View: its layout parameters and padding, its rotation, its selected state, the
// system UI flags asked of it (kept), and its click listener (a click calls it).
using System;
using Android.Graphics;

namespace Android.Views
{
    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 1,
        HideNavigation = 2,
        Fullscreen = 4,
        LightStatusBar = 8192,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        Immersive = 2048,
        ImmersiveSticky = 4096
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17,
        FillHorizontal = 7,
        FillVertical = 112,
        Fill = 119,
        Start = 8388611,
        End = 8388613
    }

    public partial class View
    {
        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        /// <summary>The view's place changed (its new and old edges).</summary>
        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                V = v;
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
                OldLeft = oldLeft;
                OldTop = oldTop;
                OldRight = oldRight;
                OldBottom = oldBottom;
            }

            public View V { get; }
            public int Left { get; }
            public int Top { get; }
            public int Right { get; }
            public int Bottom { get; }
            public int OldLeft { get; }
            public int OldTop { get; }
            public int OldRight { get; }
            public int OldBottom { get; }
        }

        private IOnClickListener _clickListener;

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public float Rotation { get; set; }

        public virtual bool Selected { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public StatusBarVisibility SystemUiVisibility { get; set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void SetSystemUiVisibility(int visibility) => SystemUiVisibility = (StatusBarVisibility)visibility;

        /// <summary>A click calls the listener (as well as the Click event's handlers).</summary>
        public void SetOnClickListener(IOnClickListener listener)
        {
            if (_clickListener == null && listener != null) Click += CallClickListener;
            _clickListener = listener;
        }

        private void CallClickListener(object sender, EventArgs e) => _clickListener?.OnClick(this);

        public void RequestLayout() => Invalidate();

        public bool IsAttachedToWindow { get; private set; }

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        /// <summary>The view is put in a window (shown) or taken out of it: told to it and to the views it holds.</summary>
        internal void DispatchAttachedToWindow(bool attached)
        {
            if (IsAttachedToWindow == attached) return;
            IsAttachedToWindow = attached;
            if (attached) OnAttachedToWindow();
            else OnDetachedFromWindow();
            if (this is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    group.GetChildAt(i).DispatchAttachedToWindow(attached);
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>The size the view asks for (a measure spec carries a size in its low 30 bits).</summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
            SetMeasuredDimension(widthMeasureSpec & 0x3fffffff, heightMeasureSpec & 0x3fffffff);

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }
    }

    public abstract partial class ViewGroup
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            /// <summary>The margin at the start (the left, in a left-to-right layout).</summary>
            public int MarginStart { get => LeftMargin; set => LeftMargin = value; }

            public int MarginEnd { get => RightMargin; set => RightMargin = value; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }

        public void AddView(View child, LayoutParams layoutParams)
        {
            child.LayoutParameters = layoutParams;
            AddView(child);
        }
    }
}
