// Stand-in for Android.Content.Context: what an activity is to the platform (Forms.Init takes one).
namespace Android.Content
{
    public abstract class Context
    {
    }
}
