/*
 * Turns a native Android long click into a call to the command stored on the Forms element through
 * LongPressedEffect. On attach it makes the native Control long-clickable and subscribes to its
 * LongClick, or does this on the Container when there is no Control. On detach it unsubscribes
 * from the same view. The _attached flag keeps the handler from being added twice, or removed when
 * it was never added.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using LanvoBex.Mobile.Core.Effects;
using AView = Android.Views.View;
[assembly: Xamarin.Forms.ResolutionGroupName("LanvoBex.Mobile")]
[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.AndroidLongPressedEffect), "LongPressedEffect")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class AndroidLongPressedEffect : PlatformEffect
    {
        /// <summary>
        /// True between a completed OnAttached and the next OnDetached.
        /// </summary>
        private bool _attached;

        public static void Initialize() { }

        protected override void OnAttached()
        {
            if (!_attached)
            {
                if (Control != null)
                {
                    Control.LongClickable =  true;
                    Control.LongClick      += Control_LongClick;
                }
                else
                {
                    Container.LongClickable = true;
                    Container.LongClick += Control_LongClick;
                }

                _attached = true;
            }
        }

        private void Control_LongClick(object sender, AView.LongClickEventArgs e)
        {
            // The command and its parameter are read from the attached properties at click time,
            // so values changed after attach are used. A null command makes the click do nothing.
            var command = LongPressedEffect.GetCommand(Element);
            command?.Execute(LongPressedEffect.GetCommandParameter(Element));
        }

        protected override void OnDetached()
        {
            if (_attached)
            {
                if (Control != null)
                {
                    Control.LongClickable = true;
                    Control.LongClick -= Control_LongClick;
                }
                else
                {
                    Container.LongClickable = true;
                    Container.LongClick -= Control_LongClick;
                }

                _attached = false;
            }
        }
    }
}
