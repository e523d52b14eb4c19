// Stand-in for MvvmCross.Platforms.Android.Views.MvxAndroidApplication: the application class of an MvvmCross app;
// Instance is the running one (null when the app's application is not one).
namespace MvvmCross.Platforms.Android.Views
{
    public abstract class MvxAndroidApplication : global::Android.App.Application
    {
        protected MvxAndroidApplication()
        {
            Instance = this;
        }

        public static MvxAndroidApplication Instance { get; private set; }
    }
}
