// Stand-in for Android.OS.Bundle: the saved state handed to an activity (the host starts fresh, so it passes null).
namespace Android.OS
{
    public sealed class Bundle
    {
    }
}
