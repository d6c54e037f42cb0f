using Android.Content;
using Android.Media;

namespace ValteRel.Android.voip
{
    /// <summary>
    /// The tones of the call lines, one set for the process: the ring tone of an incoming call and
    /// the ring-back tone of an outgoing one, each stopped when the call is answered or ends.
    /// </summary>
    public class Ring
    {
        private static Ring instance;

        private Ringtone ringTone;
        private Ringtone ringBackTone;

        public static Ring getInstance(Context context)
        {
            return instance ??= new Ring();
        }

        public void stopRingTone()
        {
            ringTone?.Stop();
            ringTone = null;
        }

        public void stopRingBackTone()
        {
            ringBackTone?.Stop();
            ringBackTone = null;
        }
    }
}
