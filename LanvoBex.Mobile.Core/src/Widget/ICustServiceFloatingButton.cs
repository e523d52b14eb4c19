namespace LanvoBex.Mobile.Core.Widget
{
    /// <summary>
    /// Hide and Show toggle visibility only; AttachToWindow and Detach add or remove the button on
    /// the window.
    /// </summary>
    public interface ICustServiceFloatingButton
    {
        /// <summary>
        /// 将悬浮窗附加到Window上面
        /// </summary>
        void AttachToWindow();

        /// <summary>
        /// 隐藏悬浮窗
        /// </summary>
        void Hide();

        /// <summary>
        /// 显示悬浮窗
        /// </summary>
        void Show();

        /// <summary>
        /// 将悬浮窗从Window上面移除
        /// </summary>
        void Detach();
    }
}
