// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Util
{
	public sealed partial class Locale : Java.Lang.Object
	{
		readonly string languageTag;

		Locale (string languageTag)
		{
			this.languageTag = languageTag;
		}

		public static Locale ForLanguageTag (string languageTag) => new Locale (languageTag);

		public string ToLanguageTag () => languageTag;

		public override string ToString () => languageTag.Replace ('-', '_');
	}
}
