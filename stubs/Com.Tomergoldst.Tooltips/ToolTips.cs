// Stand-in for the tooltips library (Com.Tomergoldst.Tooltips): ToolTip (what a tooltip says, the view it points at,
// the root view it is shown over, its position, alignment, arrow and colours) and ToolTipsManager, which shows a
// tooltip (a text view added to the root view; the console prints it with the prefix [tooltip]) and dismisses it,
// telling its listener.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Com.Tomergoldst.Tooltips
{
    public class ToolTip : Java.Lang.Object
    {
        public const int PositionAbove = 0;
        public const int PositionBelow = 1;
        public const int PositionLeftTo = 3;
        public const int PositionRightTo = 4;

        public const int AlignCenter = 0;
        public const int AlignLeft = 1;
        public const int AlignRight = 2;

        public const int GravityCenter = 0;
        public const int GravityLeft = 1;
        public const int GravityRight = 2;

        private ToolTip(Builder builder)
        {
            Context = builder.Context;
            AnchorView = builder.AnchorView;
            RootView = builder.RootView;
            Message = builder.Message;
            Position = builder.Position;
            Align = builder.Align;
            TextGravity = builder.TextGravity;
            HasArrow = builder.Arrow;
            BackgroundColor = builder.BackgroundColor;
            TextColor = builder.TextColor;
        }

        public Context Context { get; }
        public View AnchorView { get; }
        public ViewGroup RootView { get; }
        public string Message { get; }
        public int Position { get; }
        public int Align { get; }
        public int TextGravity { get; }
        public bool HasArrow { get; }
        public int BackgroundColor { get; }
        public int TextColor { get; }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context, View anchorView, ViewGroup root, string message, int position)
            {
                Context = context;
                AnchorView = anchorView;
                RootView = root;
                Message = message;
                Position = position;
            }

            internal Context Context { get; }
            internal View AnchorView { get; }
            internal ViewGroup RootView { get; }
            internal string Message { get; }
            internal int Position { get; }
            internal int Align { get; private set; } = AlignCenter;
            internal int TextGravity { get; private set; } = GravityLeft;
            internal bool Arrow { get; private set; } = true;
            internal int BackgroundColor { get; private set; } = unchecked((int)0xFF616161);
            internal int TextColor { get; private set; } = unchecked((int)0xFFFFFFFF);

            public Builder SetAlign(int align)
            {
                Align = align;
                return this;
            }

            public Builder SetGravity(int gravity)
            {
                TextGravity = gravity;
                return this;
            }

            public Builder WithArrow(bool value)
            {
                Arrow = value;
                return this;
            }

            public Builder SetBackgroundColor(int color)
            {
                BackgroundColor = color;
                return this;
            }

            public Builder SetTextColor(int color)
            {
                TextColor = color;
                return this;
            }

            public ToolTip Build() => new ToolTip(this);
        }
    }

    public class ToolTipsManager : Java.Lang.Object
    {
        private readonly ITipListener _listener;
        private readonly Dictionary<View, (View Tip, ToolTip ToolTip)> _shown = new Dictionary<View, (View, ToolTip)>();

        public interface ITipListener
        {
            void OnTipDismissed(View view, int anchorViewId, bool byUser);
        }

        public ToolTipsManager()
        {
        }

        public ToolTipsManager(ITipListener listener)
        {
            _listener = listener;
        }

        /// <summary>Shows the tooltip over its root view (one at a time for an anchor) and gives its view.</summary>
        public View Show(ToolTip toolTip)
        {
            if (toolTip?.AnchorView == null) return null;
            if (_shown.ContainsKey(toolTip.AnchorView)) return _shown[toolTip.AnchorView].Tip;
            var tip = new TextView(toolTip.Context) { Text = toolTip.Message };
            tip.SetTextColor(Android.Graphics.Color.FromArgb(toolTip.TextColor));
            tip.SetBackgroundColor(Android.Graphics.Color.FromArgb(toolTip.BackgroundColor));
            tip.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            toolTip.RootView?.AddView(tip);
            _shown[toolTip.AnchorView] = (tip, toolTip);
            var where = toolTip.Position == ToolTip.PositionAbove ? "above" : toolTip.Position == ToolTip.PositionLeftTo ? "left of"
                : toolTip.Position == ToolTip.PositionRightTo ? "right of" : "below";
            Console.WriteLine("[tooltip] " + toolTip.Message + " (" + where + " its view)");
            return tip;
        }

        /// <summary>Dismisses the tooltip of the anchor view, if one is shown; true when one was.</summary>
        public bool FindAndDismiss(View anchorView)
        {
            if (anchorView == null || !_shown.TryGetValue(anchorView, out var shown)) return false;
            _shown.Remove(anchorView);
            shown.ToolTip.RootView?.RemoveView(shown.Tip);
            Console.WriteLine("[tooltip] closed: " + shown.ToolTip.Message);
            _listener?.OnTipDismissed(anchorView, anchorView.Id, false);
            return true;
        }

        public bool IsVisible(View anchorView) => anchorView != null && _shown.ContainsKey(anchorView);
    }
}
