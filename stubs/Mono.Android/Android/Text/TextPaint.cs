// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Text
{
	/// <summary>Text measuring: a character is half the text size wide.</summary>
	public partial class TextPaint : Java.Lang.Object
	{
		public TextPaint ()
		{
		}

		/// <summary>A copy of the given paint, measuring at its text size.</summary>
		public TextPaint (TextPaint? p)
		{
			TextSize = p?.TextSize ?? 0;
		}

		public float TextSize { get; set; }

		public float MeasureText (string? text) => (text?.Length ?? 0) * TextSize / 2;
	}
}
