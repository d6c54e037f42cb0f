// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Speech.Tts
{
	/// <summary>
	/// The speech engine: it starts at once and tells the listener; the languages it has are the
	/// cultures the host knows; it has no speaker, so what it speaks is only queued.
	/// </summary>
	public partial class TextToSpeech : Java.Lang.Object
	{
		readonly List<string> queue = new ();

		public TextToSpeech (Android.Content.Context? context, IOnInitListener? listener)
		{
			listener?.OnInit (OperationResult.Success);
		}

		public virtual LanguageAvailableResult IsLanguageAvailable (Java.Util.Locale? loc)
		{
			try {
				var culture = System.Globalization.CultureInfo.GetCultureInfo (loc?.ToLanguageTag () ?? "", predefinedOnly: true);
				return culture.Name.Contains ('-') ? LanguageAvailableResult.CountryAvailable : LanguageAvailableResult.Available;
			} catch (System.Globalization.CultureNotFoundException) {
				return LanguageAvailableResult.NotSupported;
			}
		}

		public virtual OperationResult Speak (string? text, QueueMode queueMode, Android.OS.Bundle? @params, string? utteranceId)
		{
			lock (queue) {
				if (queueMode == QueueMode.Flush)
					queue.Clear ();
				queue.Add (text ?? "");
			}
			return OperationResult.Success;
		}

		public virtual OperationResult Stop ()
		{
			lock (queue)
				queue.Clear ();
			return OperationResult.Success;
		}

		public interface IOnInitListener
		{
			void OnInit (OperationResult status);
		}
	}
}
