namespace LanvoBex.Mobile.Core
{
    /// <summary>
    /// Names of the events that EventTrack records.
    /// </summary>
    public static class EventNames
    {
        public static class Event
        {
            public const string VisitSignIn = "VisitSignIn";
        }
    }
}
