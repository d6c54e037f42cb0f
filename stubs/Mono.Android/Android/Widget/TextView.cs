// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	/// <summary>A text view: its text, colour and size; Paint measures text at the size set.</summary>
	public partial class TextView : Android.Views.View
	{
		string text = string.Empty;

		public TextView (Context? context) : base (context)
		{
		}

		public TextView (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
			text = attrs?.GetAttributeValue ("http://schemas.android.com/apk/res/android", "text") ?? string.Empty;
		}

		/// <summary>
		/// defStyleAttr is ignored here, as defStyleRes is below; Android applies the style's
		/// attributes.
		/// </summary>
		public TextView (Context? context, IAttributeSet? attrs, int defStyleAttr) : this (context, attrs)
		{
		}

		public TextView (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : this (context, attrs)
		{
		}

		protected TextView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual string Text {
			get => text;
			set {
				var before = text;
				text = value ?? string.Empty;
				OnTextChanged (new Java.Lang.String (text), 0, before.Length, text.Length);
			}
		}

		public Android.Graphics.Color CurrentTextColor { get; private set; } = Android.Graphics.Color.Black;

		public float TextSize => Paint.TextSize;

		public Android.Text.TextPaint Paint { get; } = new Android.Text.TextPaint { TextSize = 14 };

		public virtual Android.Views.GravityFlags Gravity { get; set; }

		public virtual Android.Views.TextAlignment TextAlignment { get; set; }

		public int MaxLines { get; private set; } = int.MaxValue;

		public virtual void SetTextColor (Android.Graphics.Color color) => CurrentTextColor = color;

		public virtual void SetTextSize (ComplexUnitType unit, float size) => Paint.TextSize = TypedValue.ApplyDimension (unit, size, Context.Resources.DisplayMetrics);

		public virtual void SetSingleLine (bool singleLine)
		{
			// Passing false leaves MaxLines as it is; Android's setSingleLine(false) sets max
			// lines back to unlimited.
			if (singleLine)
				MaxLines = 1;
		}

		public Android.Graphics.Typeface? Typeface { get; private set; }

		public Android.Graphics.TypefaceStyle TypefaceStyle { get; private set; }

		public virtual void SetTypeface (Android.Graphics.Typeface? tf, Android.Graphics.TypefaceStyle style)
		{
			Typeface = tf;
			TypefaceStyle = style;
		}

		public virtual void SetMaxLines (int maxLines) => MaxLines = maxLines;

		protected virtual void OnTextChanged (Java.Lang.ICharSequence? text, int start, int lengthBefore, int lengthAfter)
		{
		}
	}
}
