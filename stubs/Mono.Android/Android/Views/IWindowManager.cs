// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views
{
	public interface IWindowManager : Android.Runtime.IJavaObject
	{
		void AddView (View view, ViewGroup.LayoutParams @params);

		void UpdateViewLayout (View view, ViewGroup.LayoutParams @params);

		void RemoveView (View view);
	}
}
