// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;

namespace Android.Database
{
	public interface ICursor : IJavaObject, IDisposable
	{
		int ColumnCount { get; }

		bool MoveToFirst ();

		string? GetString (int columnIndex);
	}
}
