// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that shows a Xamarin.Forms
// application. LoadApplication makes it the current application; the activity's lifecycle starts, sleeps and
// resumes it; the back key goes to the top modal page or the main page before the activity itself.
using System;
using System.Linq;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::AndroidX.AppCompat.App.AppCompatActivity
    {
        Application _application;
        bool _started;

        protected void LoadApplication(Application application)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.Current = application;
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (_started) return;
            _started = true;
            _application?.SendStart();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            _application?.SendResume();
        }

        protected override void OnStop()
        {
            base.OnStop();
            _application?.SendSleep();
        }

        public override void OnBackPressed()
        {
            var mainPage = _application?.MainPage;
            if (mainPage != null)
            {
                var modal = mainPage.Navigation.ModalStack.LastOrDefault();
                if (modal != null)
                {
                    if (!modal.SendBackButtonPressed())
                        _ = mainPage.Navigation.PopModalAsync();
                    return;
                }
                if (mainPage.SendBackButtonPressed())
                    return;
            }
            base.OnBackPressed();
        }
    }
}
