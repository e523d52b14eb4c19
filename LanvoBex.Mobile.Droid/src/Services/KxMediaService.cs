/*
 * Plays short sounds from the app's assets through one lazily created MediaPlayer that starts
 * itself once preparation finishes. PlayRingTone swallows every failure, so callers get no signal
 * when a file is missing or cannot be played. The class also defines a SoundPool builder and a
 * load listener that plays a sample once and then releases its pool.
 */
using Android.App;
using Android.Content.Res;
using Android.Media;
using Java.Lang;
using LanvoBex.Mobile.Core.Services;
using System.IO;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Droid.Services
{
    public class KxMediaService : IKxMediaService
    {
        System.Lazy<MediaPlayer> _mediaPlayer = new System.Lazy<MediaPlayer>(()=>new MediaPlayer());
        public KxMediaService()
        {
            // Reading Value here creates the player at construction. The listener then starts
            // playback whenever any prepare on this player completes.
            _mediaPlayer.Value.SetOnPreparedListener(new OnPreparedListener());
        }

        public async void PlayRingTone(string raingTonePath)
        {
         
          AssetFileDescriptor assetFileDescriptor;
          try
          {
              assetFileDescriptor = Application.Context.Resources.Assets?.OpenFd(raingTonePath);
          }
          catch (System.Exception)
          {
              return;
          }

            if (assetFileDescriptor == null)
            {
                return;
            }
          
         
         
            try
            {
                var mediaPlayer = _mediaPlayer.Value;
                // Reset returns a player that has already played to its idle state, where a new
                // data source is accepted.
                mediaPlayer.Reset();

                await mediaPlayer.SetDataSourceAsync(assetFileDescriptor);

                // Returns at once; playback begins in OnPreparedListener.OnPrepared.
                mediaPlayer.PrepareAsync();
            }
            catch (System.Exception)
            {
             
            }
        }

        private SoundPool GenerateSoundPool()
        {
           return new SoundPool.Builder()
               .SetMaxStreams(5)
               .SetAudioAttributes(new AudioAttributes.Builder()
            .SetUsage(AudioUsageKind.Media)
            .SetContentType(AudioContentType.Music)
            .SetLegacyStreamType(global::Android.Media.Stream.Music)
            .Build()).Build();
        }

        public class RingToneLoadListener : Java.Lang.Object, SoundPool.IOnLoadCompleteListener
        {

            private int _duration;
            public RingToneLoadListener(int duration)
            {
                // Stored as an absolute value, e.g. -3000 becomes 3000.
                _duration = System.Math.Abs(duration);
            }
            
            public async void OnLoadComplete(SoundPool soundPool, int sampleId, int status)
            {
                var streamId = soundPool.Play(sampleId, 1.0f, 1.0f, 0, 0, 1.0f);
                // After Play, waits the duration plus one second before releasing the pool, so
                // 3000 gives 4000 ms; with 0 the pool is released right after Play.
                if (_duration > 0)
                {
                    await Task.Run(async () =>
                    {
                        await Task.Delay(_duration + 1000);
                    });
                }
              
                soundPool.Release();


            }
        }
    }
    class OnPreparedListener : Java.Lang.Object, MediaPlayer.IOnPreparedListener
    {
        public void OnPrepared(MediaPlayer mp)
        {
            mp.Start();
        }
    }

}
