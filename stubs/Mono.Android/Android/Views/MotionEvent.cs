// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views
{
	/// <summary>A touch: its action and where it happened, on the screen (Raw) and in the view.</summary>
	public partial class MotionEvent : Java.Lang.Object
	{
		readonly float x, y;

		public MotionEvent (MotionEventActions action, float x, float y, float rawX, float rawY)
		{
			Action = action;
			this.x = x;
			this.y = y;
			RawX = rawX;
			RawY = rawY;
		}

		public MotionEventActions Action { get; }

		public float RawX { get; }

		public float RawY { get; }

		public float GetX () => x;

		public float GetY () => y;
	}
}
