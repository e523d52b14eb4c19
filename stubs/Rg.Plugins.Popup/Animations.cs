// Stand-in for Rg.Plugins.Popup (Animations, Enums, Interfaces.Animations): how a popup's content comes in and goes out.
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}

namespace Rg.Plugins.Popup.Interfaces.Animations
{
    public interface IPopupAnimation
    {
        void Preparing(View content, PopupPage page);
        void Disposing(View content, PopupPage page);
        Task Appearing(View content, PopupPage page);
        Task Disappearing(View content, PopupPage page);
    }
}

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>Slides the content in from PositionIn and out towards PositionOut.</summary>
    public class MoveAnimation : IPopupAnimation
    {
        double _translationX, _translationY;

        public MoveAnimation() : this(MoveAnimationOptions.Bottom, MoveAnimationOptions.Bottom)
        {
        }

        public MoveAnimation(MoveAnimationOptions positionIn, MoveAnimationOptions positionOut)
        {
            PositionIn = positionIn;
            PositionOut = positionOut;
        }

        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public uint DurationIn { get; set; } = 300;
        public uint DurationOut { get; set; } = 300;
        public Easing EasingIn { get; set; } = Easing.SinOut;
        public Easing EasingOut { get; set; } = Easing.SinIn;

        public virtual void Preparing(View content, PopupPage page)
        {
            if (content == null) return;
            _translationX = content.TranslationX;
            _translationY = content.TranslationY;
        }

        public virtual void Disposing(View content, PopupPage page)
        {
            if (content == null) return;
            content.TranslationX = _translationX;
            content.TranslationY = _translationY;
        }

        public virtual Task Appearing(View content, PopupPage page)
        {
            if (content == null) return Task.CompletedTask;
            var (x, y) = Offset(PositionIn, page);
            if (x == 0 && y == 0) return Task.CompletedTask;
            content.TranslationX = _translationX + x;
            content.TranslationY = _translationY + y;
            return content.TranslateTo(_translationX, _translationY, DurationIn, EasingIn);
        }

        public virtual Task Disappearing(View content, PopupPage page)
        {
            if (content == null) return Task.CompletedTask;
            var (x, y) = Offset(PositionOut, page);
            if (x == 0 && y == 0) return Task.CompletedTask;
            return content.TranslateTo(_translationX + x, _translationY + y, DurationOut, EasingOut);
        }

        /// <summary>How far off screen the content starts or ends; nothing while the page has no size yet.</summary>
        static (double x, double y) Offset(MoveAnimationOptions position, PopupPage page)
        {
            var width = Math.Max(page?.Width ?? 0, 0);
            var height = Math.Max(page?.Height ?? 0, 0);
            switch (position)
            {
                case MoveAnimationOptions.Left: return (-width, 0);
                case MoveAnimationOptions.Right: return (width, 0);
                case MoveAnimationOptions.Top: return (0, -height);
                case MoveAnimationOptions.Bottom: return (0, height);
                default: return (0, 0);
            }
        }
    }

    /// <summary>Grows the content from ScaleIn to full size (and shrinks it to ScaleOut), moving it as MoveAnimation does.</summary>
    public class ScaleAnimation : MoveAnimation
    {
        double _scale = 1;

        public ScaleAnimation() : this(MoveAnimationOptions.Center, MoveAnimationOptions.Center)
        {
        }

        public ScaleAnimation(MoveAnimationOptions positionIn, MoveAnimationOptions positionOut) : base(positionIn, positionOut)
        {
            DurationIn = DurationOut = 200;
        }

        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;

        public override void Preparing(View content, PopupPage page)
        {
            base.Preparing(content, page);
            if (content != null) _scale = content.Scale;
        }

        public override void Disposing(View content, PopupPage page)
        {
            base.Disposing(content, page);
            if (content != null) content.Scale = _scale;
        }

        public override Task Appearing(View content, PopupPage page)
        {
            if (content == null) return Task.CompletedTask;
            content.Scale = _scale * ScaleIn;
            return Task.WhenAll(base.Appearing(content, page), content.ScaleTo(_scale, DurationIn, EasingIn));
        }

        public override Task Disappearing(View content, PopupPage page)
        {
            if (content == null) return Task.CompletedTask;
            return Task.WhenAll(base.Disappearing(content, page), content.ScaleTo(_scale * ScaleOut, DurationOut, EasingOut));
        }
    }
}
