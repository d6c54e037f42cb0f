// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Util
{
	/// <summary>The attributes a layout gives a view.</summary>
	public interface IAttributeSet
	{
		int AttributeCount { get; }

		string? GetAttributeValue (string? namespaceUri, string name);

		int GetAttributeIntValue (string? namespaceUri, string attribute, int defaultValue);

		bool GetAttributeBooleanValue (string? namespaceUri, string attribute, bool defaultValue);
	}
}
