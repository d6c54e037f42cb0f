// Stand-in for Xamarin.Controls.SignaturePad (not served here): only the members this project calls.
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Xamarin.Controls;

/// <summary>
/// A pad the signer draws on: each touch from down to up is a stroke of points. The image is the
/// strokes drawn as lines of StrokeWidth on the fill colour.
/// </summary>
public class SignaturePadView : RelativeLayout
{
    private readonly List<List<System.Drawing.PointF>> _Strokes = new();

    public SignaturePadView(Context context) : this(context, null)
    {
    }

    public SignaturePadView(Context context, IAttributeSet? attrs) : base(context, attrs)
    {
        AddView(Caption);
        AddView(SignaturePrompt);
        AddView(BackgroundImageView);
    }

    public TextView Caption { get; } = new(Android.App.Application.Context);

    public TextView SignaturePrompt { get; } = new(Android.App.Application.Context);

    public ImageView BackgroundImageView { get; } = new(Android.App.Application.Context);

    public Color BackgroundColor { get; set; } = Color.White;

    public Color StrokeColor { get; set; } = Color.Black;

    public float StrokeWidth { get; set; } = 2;

    public bool IsBlank => _Strokes.Count == 0;

    /// <summary>Raised with true when the first stroke is drawn and with false when the pad is cleared.</summary>
    public event EventHandler<bool>? ContainsSignatureChanged;

    public override bool DispatchTouchEvent(MotionEvent e)
    {
        var point = new System.Drawing.PointF(e.GetX(), e.GetY());
        if (e.Action == MotionEventActions.Down)
        {
            _Strokes.Add(new List<System.Drawing.PointF> { point });
            if (_Strokes.Count == 1)
                ContainsSignatureChanged?.Invoke(this, true);
        }
        else if (_Strokes.Count > 0 && (e.Action == MotionEventActions.Move || e.Action == MotionEventActions.Up))
        {
            _Strokes[^1].Add(point);
        }
        return base.DispatchTouchEvent(e) || true;
    }

    public void Clear()
    {
        var hadSignature = !IsBlank;
        _Strokes.Clear();
        if (hadSignature)
            ContainsSignatureChanged?.Invoke(this, false);
    }

    /// <summary>
    /// The strokes drawn on the fill colour; cropped to the strokes' bounds (plus the stroke width)
    /// when shouldCrop, else the pad's size. Null for a blank pad.
    /// </summary>
    public Bitmap? GetImage(Color strokeColor, Color fillColor, bool shouldCrop = true, bool keepAspectRatio = true)
    {
        if (IsBlank)
            return null;

        var points = _Strokes.SelectMany(s => s).ToList();
        var margin = (int)Math.Ceiling(StrokeWidth);
        var left = shouldCrop ? (int)points.Min(p => p.X) - margin : 0;
        var top = shouldCrop ? (int)points.Min(p => p.Y) - margin : 0;
        var width = shouldCrop ? (int)points.Max(p => p.X) + margin - left + 1 : Math.Max(Width, 1);
        var height = shouldCrop ? (int)points.Max(p => p.Y) + margin - top + 1 : Math.Max(Height, 1);

        var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
        bitmap.EraseColor(fillColor);
        foreach (var stroke in _Strokes)
        {
            for (var i = 0; i < stroke.Count; i++)
            {
                var from = stroke[Math.Max(i - 1, 0)];
                var to = stroke[i];
                var steps = (int)Math.Max(1, Math.Ceiling(Math.Max(Math.Abs(to.X - from.X), Math.Abs(to.Y - from.Y))));
                for (var step = 0; step <= steps; step++)
                {
                    var x = from.X + (to.X - from.X) * step / steps - left;
                    var y = from.Y + (to.Y - from.Y) * step / steps - top;
                    for (var dx = -margin / 2; dx <= margin / 2; dx++)
                        for (var dy = -margin / 2; dy <= margin / 2; dy++)
                        {
                            var px = (int)x + dx;
                            var py = (int)y + dy;
                            if (px >= 0 && py >= 0 && px < width && py < height)
                                bitmap.SetPixel(px, py, strokeColor);
                        }
                }
            }
        }
        return bitmap;
    }
}
