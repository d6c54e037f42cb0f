/*
 * Fits a text view's font to its width the same way AutoFitButton does, but the floor is
 * configurable. It comes from an unprefixed minSize layout attribute or a constructor argument, in
 * dp, defaulting to 15. Each line is fitted by stepping down 1 px from the ceiling. Unlike the
 * button, every fitting pass also applies its size to the view.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Widget;

namespace TaxiTabletUniversal.Droid.Controls
{
    /// <summary>
    /// Sizes the textview's font size in order to fit the text as good as possible.
    /// </summary>
    [Register("TaxiTabletUniversal.Droid.Controls.AutoFitTextView")]
    [DesignTimeVisible(true)]
    public class AutoFitTextView : TextView
    {
        /// <summary>
        /// Default floor in dp, converted to pixels in init.
        /// </summary>
        const int _defaultMinSize = 15;

        public AutoFitTextView(Context context, int minSize = _defaultMinSize) : base(context)
        {
            init(minSize);
        }

        public AutoFitTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            int minSize = _defaultMinSize;

            if (null != attrs)
            {
                // A null namespace means only an unprefixed minSize attribute is read; if it is
                // absent, 15 is used.
                minSize = attrs.GetAttributeIntValue(null, "minSize", _defaultMinSize);
            }

            init(minSize);
        }

        public AutoFitTextView(IntPtr handle, Android.Runtime.JniHandleOwnership jniTransfer) : base(handle, jniTransfer)
        {
            init(_defaultMinSize);
        }

        public AutoFitTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            int minSize = _defaultMinSize;

            if (null != attrs)
            {
                minSize = attrs.GetAttributeIntValue(null, "minSize", _defaultMinSize);
            }

            init(minSize);
        }

        public AutoFitTextView(Context context, IAttributeSet attrs, int defStyle, int defRes) : base(context, attrs, defStyle, defRes)
        {
            int minSize = _defaultMinSize;

            if (null != attrs)
            {
                minSize = attrs.GetAttributeIntValue(null, "minSize", _defaultMinSize);
            }

            init(minSize);
        }

        float minTextSize;
        float maxTextSize;

        private void init(int minSize)
        {
            // TextSize here is the size from the layout or theme, in pixels; anything below 35 dp
            // is replaced by a fixed 30 dp ceiling.
            maxTextSize = TextSize;

            if (maxTextSize < DpToPix(35))
            {
                maxTextSize = DpToPix(30);
            }

            // Example at density 2: minSize 15 becomes a 30.5 px floor, against a 60.5 px ceiling
            // from 30 dp.
            minTextSize = DpToPix(minSize);
        }

        float DpToPix(float dp)
        {
            float n = Context.Resources.DisplayMetrics.Density;

            return (dp * n) + 0.5F;
        }

        /// <summary>
        /// RefitText applies each line's size as it goes, so the font passes through every line's
        /// size and the final SetTextSize leaves the smallest. Lines fitting at 48.5 and 36.5 end
        /// at 36.5.
        /// </summary>
        private void RefitTextWithCarriageReturn(string inText, int textWidth)
        {
            if (inText.Contains(Environment.NewLine))
            {
                float newtSize = 0;

                foreach (string text in inText.Split(Environment.NewLine))
                {
                    float maxSize = RefitText(text, textWidth);

                    if (maxSize > 0)
                    {
                        if (0 == newtSize)
                        {
                            newtSize = maxSize;
                        }
                        else if (maxSize < newtSize)
                        {
                            newtSize = maxSize;
                        }
                    }
                }

                if (newtSize > 0)
                {
                    SetTextSize(ComplexUnitType.Px, newtSize);
                }
                else
                {
                    // Reached when no line gave a positive size, as when textWidth is 0 or less.
                    // RefitText then returns 0 without setting anything.
                    RefitText(inText, textWidth);
                }
            }
            else
            {
                RefitText(inText, textWidth);
            }
        }

        private float RefitText(string text, int textWidth)
        {
            float newtSize = 0;

            if (textWidth > 0)
            {
                int availableWidth = textWidth - PaddingLeft - PaddingRight;
                float trySize = maxTextSize;

                // A copy of Paint is measured at each size, so the view's own size is set only once.
                TextPaint paint = new TextPaint(Paint);
                paint.TextSize = trySize;

                // The floor is kept even when the text still overflows at it.
                while ((trySize > minTextSize) && (paint.MeasureText(text) > availableWidth))
                {
                    trySize -= 1f;

                    if (trySize <= minTextSize)
                    {
                        trySize = minTextSize;

                        break;
                    }

                    paint.TextSize = trySize;
                }

                // Runs on every call, including the per-line calls from the multi-line path.
                SetTextSize(ComplexUnitType.Px, trySize);

                newtSize = trySize;
            }

            return newtSize;
        }

        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            // Width is 0 before the first layout, so nothing is fitted until OnMeasure or
            // OnSizeChanged run.
            RefitTextWithCarriageReturn(text.ToString(), Width);
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            if (w != oldw)
            {
                RefitTextWithCarriageReturn(Text, w);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int parentWidth = MeasureSpec.GetSize(widthMeasureSpec);

            // The refit comes before the only base measure, so that measure already uses the new
            // size.
            RefitTextWithCarriageReturn(Text, parentWidth);

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        public float getMinTextSize()
        {
            return minTextSize;
        }

        /// <summary>
        /// Takes pixels, not dp as init uses.
        /// </summary>
        public void setMinTextSize(int minTextSize)
        {
            this.minTextSize = minTextSize;
        }

        public float getMaxTextSize()
        {
            return maxTextSize;
        }

        /// <summary>
        /// Sets the ceiling despite the parameter name, in pixels.
        /// </summary>
        public void setMaxTextSize(int minTextSize)
        {
            maxTextSize = minTextSize;
        }
    }
}
