// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Graphics
{
	/// <summary>A bitmap's pixels, as ARGB values; compressing writes them out.</summary>
	public partial class Bitmap
	{
		int[] pixels = Array.Empty<int> ();

		public int Width { get; private set; }

		public int Height { get; private set; }

		public static Bitmap CreateBitmap (int width, int height, Config config) =>
			new Bitmap (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer) { Width = width, Height = height, pixels = new int [width * height] };

		public int GetPixel (int x, int y) => pixels [y * Width + x];

		public void SetPixel (int x, int y, int color) => pixels [y * Width + x] = color;

		public void EraseColor (int color) => Array.Fill (pixels, color);

		/// <summary>
		/// No image codec here: whatever the format, the pixels are written as an uncompressed 24-bit
		/// BMP file (quality does not apply).
		/// </summary>
		public bool Compress (CompressFormat format, int quality, System.IO.Stream stream)
		{
			var rowSize = (Width * 3 + 3) & ~3;
			using var writer = new System.IO.BinaryWriter (stream, System.Text.Encoding.ASCII, leaveOpen: true);
			writer.Write ((byte) 'B');
			writer.Write ((byte) 'M');
			writer.Write (54 + rowSize * Height);
			writer.Write (0);
			writer.Write (54);
			writer.Write (40);
			writer.Write (Width);
			writer.Write (Height);
			writer.Write ((short) 1);
			writer.Write ((short) 24);
			writer.Write (0);
			writer.Write (rowSize * Height);
			writer.Write (2835);
			writer.Write (2835);
			writer.Write (0);
			writer.Write (0);
			for (var y = Height - 1; y >= 0; y--) {
				for (var x = 0; x < Width; x++) {
					var argb = GetPixel (x, y);
					writer.Write ((byte) argb);
					writer.Write ((byte) (argb >> 8));
					writer.Write ((byte) (argb >> 16));
				}
				for (var pad = Width * 3; pad < rowSize; pad++)
					writer.Write ((byte) 0);
			}
			return true;
		}

		public sealed class Config
		{
			public static Config Argb8888 { get; } = new Config ();
		}

		public sealed class CompressFormat
		{
			public static CompressFormat Jpeg { get; } = new CompressFormat ();

			public static CompressFormat Png { get; } = new CompressFormat ();
		}
	}
}
