// Stand-in for Xamarin.Controls.SignaturePad (not served here): only the members this project calls.
using Android.Graphics;

namespace Xamarin.Controls;

public static class BitmapExtensions
{
    public static System.Drawing.SizeF GetSize(this Bitmap image) => new(image.Width, image.Height);
}
