using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    /// <summary>
    /// 可感知滑动的容器：内容上左右、上滑时分别触发 SwipedLeft、SwipedRight、SwipedUp
    /// </summary>
    public class SwipeAwareContainer : ContentView
    {
        public event EventHandler SwipedLeft;
        public event EventHandler SwipedRight;
        public event EventHandler SwipedUp;

        public SwipeAwareContainer()
        {
            AddSwipe(SwipeDirection.Left, () => OnSwipedLeft());
            AddSwipe(SwipeDirection.Right, () => OnSwipedRight());
            AddSwipe(SwipeDirection.Up, () => OnSwipedUp());
        }

        private void AddSwipe(SwipeDirection direction, Action action)
        {
            var swipe = new SwipeGestureRecognizer { Direction = direction };
            swipe.Swiped += (sender, e) => action();
            GestureRecognizers.Add(swipe);
        }

        protected virtual void OnSwipedLeft() => SwipedLeft?.Invoke(this, EventArgs.Empty);

        protected virtual void OnSwipedRight() => SwipedRight?.Invoke(this, EventArgs.Empty);

        protected virtual void OnSwipedUp() => SwipedUp?.Invoke(this, EventArgs.Empty);
    }
}
