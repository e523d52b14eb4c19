// Stand-in for AndroidX.AppCompat.App.AppCompatActivity: the base of the activity that shows Xamarin.Forms.
namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : global::AndroidX.Fragment.App.FragmentActivity
    {
    }
}
