// Stand-in for Android.App.PendingIntent: an intent handed to someone else to send later (here: a broadcast).
using Android.Content;

namespace Android.App
{
    public sealed class PendingIntent : Java.Lang.Object
    {
        public const int FlagUpdateCurrent = 0x08000000;
        public const int FlagImmutable = 0x04000000;

        private readonly Context _context;

        private PendingIntent(Context context, Intent intent)
        {
            _context = context;
            Intent = intent;
        }

        internal Intent Intent { get; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, int flags) => new PendingIntent(context, intent);

        /// <summary>Sends the intent, its extras filled in from <paramref name="fillIn"/>.</summary>
        public void Send(Context context, int code, Intent fillIn)
        {
            var intent = new Intent(Intent.Action);
            intent.Extras.PutAll(Intent.Extras);
            if (fillIn != null) intent.Extras.PutAll(fillIn.Extras);
            (context ?? _context).SendBroadcast(intent);
        }
    }
}
