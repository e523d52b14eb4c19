/*
 * MvvmCross application class; its constructor is empty and nothing is overridden here.
 */
using MvvmCross.ViewModels;

namespace LanvoBex.Mobile.Core
{
    public class CoreApp : MvxApplication
    {
        public CoreApp()
        {
        }
    }
}
