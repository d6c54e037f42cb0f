/*
 * A value type for integer polygon coordinates; equality compares X and Y, and the hash agrees
 * with that equality.
 */
namespace ClipperLib
{
	/// <summary>
	/// A polygon vertex in integer coordinates.
	/// </summary>
	public struct IntPoint
	{
		public long X;
		public long Y;

		public IntPoint(long X, long Y)
		{
			this.X = X; this.Y = Y;
		}

		public static bool operator ==(IntPoint a, IntPoint b) => a.X == b.X && a.Y == b.Y;

		public static bool operator !=(IntPoint a, IntPoint b) => !(a == b);

		public override bool Equals(object obj) => obj is IntPoint p && p == this;

		public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() << 1);
	}
}
