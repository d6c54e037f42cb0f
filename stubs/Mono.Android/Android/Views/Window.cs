// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views
{
	/// <summary>An activity's window: the flags set on it.</summary>
	public partial class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }

		public virtual void AddFlags (WindowManagerFlags flags) => Flags |= flags;

		public virtual void ClearFlags (WindowManagerFlags flags) => Flags &= ~flags;
	}
}
