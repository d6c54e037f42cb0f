// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Graphics
{
	/// <summary>An ARGB colour.</summary>
	public readonly struct Color : IEquatable<Color>
	{
		readonly int argb;

		public Color (int argb)
		{
			this.argb = argb;
		}

		public Color (int r, int g, int b) : this (r, g, b, 255)
		{
		}

		public Color (int r, int g, int b, int a)
		{
			argb = (a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF);
		}

		public byte A => (byte) (argb >> 24);

		public byte R => (byte) (argb >> 16);

		public byte G => (byte) (argb >> 8);

		public byte B => (byte) argb;

		public static implicit operator int (Color color) => color.argb;

		public static Color Black => new Color (0, 0, 0);

		public static Color White => new Color (255, 255, 255);

		public static Color Red => new Color (255, 0, 0);

		public static Color Green => new Color (0, 255, 0);

		public static Color Blue => new Color (0, 0, 255);

		public static Color Transparent => new Color (0);

		public static Color Rgb (int red, int green, int blue) => new Color (red, green, blue);

		public bool Equals (Color other) => argb == other.argb;

		public override bool Equals (object? obj) => obj is Color other && Equals (other);

		public override int GetHashCode () => argb;

		public static bool operator == (Color left, Color right) => left.Equals (right);

		public static bool operator != (Color left, Color right) => !left.Equals (right);
	}
}
