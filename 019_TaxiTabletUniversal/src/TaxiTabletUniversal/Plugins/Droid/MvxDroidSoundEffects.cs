using Android.Content;
using Android.Media;
using Android.Speech.Tts;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Plays the system's sounds for jobs, messages and rings, and speaks text through the text to
    /// speech engine.
    /// </summary>
    public class MvxDroidSoundEffects : ISoundEffects
    {
        private readonly Context _Context = Android.App.Application.Context;
        private readonly object _Lock = new object();
        private Ringtone _Playing;
        private TextToSpeech _TextToSpeech;

        private AudioManager AudioManager => _Context.GetSystemService(Context.AudioService) as AudioManager;

        /// <summary>
        /// Raises the volume of each sound stream to at least the percentage of its maximum.
        /// </summary>
        public void SetMinimumVolume(byte percentage)
        {
            var audioManager = AudioManager;
            if (audioManager == null)
                return;

            foreach (var stream in new[] { Android.Media.Stream.Notification, Android.Media.Stream.Ring, Android.Media.Stream.Alarm, Android.Media.Stream.Music })
            {
                int minimum = audioManager.GetStreamMaxVolume(stream) * Math.Min((int)percentage, 100) / 100;
                if (audioManager.GetStreamVolume(stream) < minimum)
                {
                    audioManager.SetStreamVolume(stream, minimum, VolumeNotificationFlags.None);
                }
            }
        }

        public void PlayJobSound() => Play(RingtoneType.Notification);

        public void PlayJobUpdateSound() => Play(RingtoneType.Notification);

        public void PlayMessageSound() => Play(RingtoneType.Notification);

        public void PlayBoundrySound() => Play(RingtoneType.Alarm);

        public void PlayDispatchRingSound() => Play(RingtoneType.Ringtone);

        /// <summary>
        /// Stops what plays and plays the system's default sound of the type.
        /// </summary>
        private void Play(RingtoneType type)
        {
            lock (_Lock)
            {
                _Playing?.Stop();
                _Playing = RingtoneManager.GetRingtone(_Context, RingtoneManager.GetDefaultUri(type));
                _Playing?.Play();
            }
        }

        /// <summary>
        /// The listener is told when the engine has started (TextToSpeech.IOnInitListener).
        /// </summary>
        public void EnableTextToSpeech(object listener)
        {
            _TextToSpeech = new TextToSpeech(_Context, listener as TextToSpeech.IOnInitListener);
        }

        public bool IsLanguageSupported(string languageTag)
        {
            return _TextToSpeech != null
                && _TextToSpeech.IsLanguageAvailable(Java.Util.Locale.ForLanguageTag(languageTag)) >= LanguageAvailableResult.Available;
        }

        public void SpeakText(string text)
        {
            _TextToSpeech?.Speak(text, QueueMode.Flush, null, Guid.NewGuid().ToString());
        }

        public void ShutUp()
        {
            lock (_Lock)
            {
                _Playing?.Stop();
            }
            _TextToSpeech?.Stop();
        }
    }
}
