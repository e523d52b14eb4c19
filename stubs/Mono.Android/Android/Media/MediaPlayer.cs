// Stand-in for Android.Media's players (MediaPlayer, SoundPool, AudioAttributes): the device's speaker prints what it
// plays ("[sound] ..."). A player is given a data source, prepared (the prepared listener is told on the main
// thread) and started; a sound pool loads a sound (the load listener is told) and plays it.
using System;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.OS;

namespace Android.Media
{
    public enum AudioUsageKind
    {
        Unknown = 0,
        Media = 1,
        Notification = 5
    }

    public enum AudioContentType
    {
        Unknown = 0,
        Speech = 1,
        Music = 2,
        Sonification = 4
    }

    public enum Stream
    {
        VoiceCall = 0,
        System = 1,
        Ring = 2,
        Music = 3,
        Alarm = 4,
        Notification = 5
    }

    public class AudioAttributes : Java.Lang.Object
    {
        private AudioAttributes()
        {
        }

        public AudioUsageKind Usage { get; private set; }

        public AudioContentType ContentType { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly AudioAttributes _attributes = new AudioAttributes();

            public Builder SetUsage(AudioUsageKind usage)
            {
                _attributes.Usage = usage;
                return this;
            }

            public Builder SetContentType(AudioContentType contentType)
            {
                _attributes.ContentType = contentType;
                return this;
            }

            public Builder SetLegacyStreamType(Stream streamType) => this;

            public AudioAttributes Build() => _attributes;
        }
    }

    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnPreparedListener
        {
            void OnPrepared(MediaPlayer mp);
        }

        private IOnPreparedListener _preparedListener;
        private string _source;

        public bool IsPlaying { get; private set; }

        public void SetOnPreparedListener(IOnPreparedListener listener) => _preparedListener = listener;

        public void SetDataSource(string path) => _source = path;

        public void SetDataSource(AssetFileDescriptor afd) => _source = afd?.Path;

        public Task SetDataSourceAsync(AssetFileDescriptor afd)
        {
            SetDataSource(afd);
            return Task.CompletedTask;
        }

        public Task SetDataSourceAsync(string path)
        {
            SetDataSource(path);
            return Task.CompletedTask;
        }

        /// <summary>Prepares the source; the prepared listener is told on the main thread.</summary>
        public void PrepareAsync()
        {
            if (_source == null) throw new InvalidOperationException("No data source");
            new Handler(Looper.MainLooper).Post(() => _preparedListener?.OnPrepared(this));
        }

        public void Start()
        {
            IsPlaying = true;
            Console.WriteLine("[sound] playing " + _source);
        }

        public void Stop() => IsPlaying = false;

        public void Reset()
        {
            IsPlaying = false;
            _source = null;
        }

        public void Release() => Reset();
    }

    public class SoundPool : Java.Lang.Object
    {
        public interface IOnLoadCompleteListener
        {
            void OnLoadComplete(SoundPool soundPool, int sampleId, int status);
        }

        private readonly System.Collections.Generic.List<string> _samples = new System.Collections.Generic.List<string>();
        private IOnLoadCompleteListener _loadListener;

        private SoundPool()
        {
        }

        public void SetOnLoadCompleteListener(IOnLoadCompleteListener listener) => _loadListener = listener;

        public int Load(AssetFileDescriptor afd, int priority)
        {
            _samples.Add(afd?.Path);
            var sampleId = _samples.Count;
            new Handler(Looper.MainLooper).Post(() => _loadListener?.OnLoadComplete(this, sampleId, 0));
            return sampleId;
        }

        public int Play(int soundID, float leftVolume, float rightVolume, int priority, int loop, float rate)
        {
            if (soundID < 1 || soundID > _samples.Count) return 0;
            Console.WriteLine("[sound] playing " + _samples[soundID - 1]);
            return soundID;
        }

        public void Release() => _samples.Clear();

        public class Builder : Java.Lang.Object
        {
            public Builder SetMaxStreams(int maxStreams) => this;

            public Builder SetAudioAttributes(AudioAttributes attributes) => this;

            public SoundPool Build() => new SoundPool();
        }
    }
}
