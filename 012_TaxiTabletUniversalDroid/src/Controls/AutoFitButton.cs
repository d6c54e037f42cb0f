/*
 * Shrinks a button's font until its text fits the available width. Whenever the text, the width or
 * the measure spec changes, the text is split at line breaks. Each line is fitted by stepping the
 * size down from a ceiling toward a floor, and the smallest fitting size across lines is applied
 * in pixels. Ceiling and floor are fixed in init from the declared text size and the screen
 * density.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace TaxiTabletUniversal.Droid.Controls
{
    /// <summary>
    /// Sizes the button's font size in order to fit the text as good as possible.
    /// </summary>
    [Register("TaxiTabletUniversal.Droid.Controls.AutoFitButton")]
    public class AutoFitButton : Button
    {
        public AutoFitButton(Context context) : base(context)
        {
            init();
        }
        public AutoFitButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init();
        }
        /// <summary>
        /// The JNI constructor also runs init, so a view recreated from Java gets the same limits.
        /// </summary>
        public AutoFitButton(IntPtr handle, Android.Runtime.JniHandleOwnership jniTransfer) : base(handle, jniTransfer)
        {
            init();
        }
        public AutoFitButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            init();
        }
        public AutoFitButton(Context context, IAttributeSet attrs, int defStyle, int defRes) : base(context, attrs, defStyle, defRes)
        {
            init();
        }

        float minTextSize;
        float maxTextSize;

        private void init()
        {
            // TextSize here is the size from the layout or theme, in pixels; anything below 35 dp
            // is replaced by a fixed 30 dp ceiling, so a small declared size is ignored.
            maxTextSize = TextSize;

            if (maxTextSize < DpToPix(35))
            {
                maxTextSize = DpToPix(30);
            }

            minTextSize = DpToPix(15);
        }

        /// <summary>
        /// Adds 0.5 but does not truncate, so the result stays fractional. Example: at density 2,
        /// 35 dp gives 70.5 and 30 dp gives 60.5.
        /// </summary>
        float DpToPix(float dp)
        {
            float n = Context.Resources.DisplayMetrics.Density;

            return (dp * n) + 0.5F;
        }

        /// <summary>
        /// Multi-line text takes the smallest positive size among its lines, so every line fits at
        /// one shared size; lines fitting at 48.5 and 36.5 give 36.5. Lines are split on
        /// Environment.NewLine only.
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
                    // RefitText then returns 0 without measuring, and the font is left unchanged.
                    RefitText(inText, textWidth);
                }
            }
            else
            {
                float newtSize = RefitText(inText, textWidth);

                if (newtSize > 0)
                {
                    SetTextSize(ComplexUnitType.Px, newtSize);
                }
            }
        }

        /// <summary>
        /// Steps down 1 px at a time from maxTextSize until the text fits the width inside the
        /// padding or reaches minTextSize. Returns the fitting size, or 0 when textWidth is 0 or
        /// less.
        /// </summary>
        private float RefitText(string text, int textWidth)
        {
            float newtSize = 0;

            if (textWidth > 0)
            {
                int availableWidth = textWidth - PaddingLeft - PaddingRight;
                float trySize = maxTextSize;
                // A copy of Paint is measured, so trying sizes does not touch the button's own
                // font.
                Android.Text.TextPaint measurePaint = new Android.Text.TextPaint(Paint);

                measurePaint.TextSize = trySize;

                // Example at density 2: 60.5 is tried first, then 59.5, 58.5 and so on. On
                // reaching 30.5 (15 dp) the loop stops and returns 30.5, even if the text still
                // overflows.
                while ((trySize > minTextSize) && (measurePaint.MeasureText(text) > availableWidth))
                {
                    trySize -= 1f;

                    if (trySize <= minTextSize)
                    {
                        trySize = minTextSize;

                        break;
                    }

                    measurePaint.TextSize = trySize;
                }

                newtSize = trySize;
            }

            return newtSize;
        }

        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            // Width is 0 before the first layout, so text set then is not fitted until measure or
            // a size change.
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
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            int parentWidth = MeasureSpec.GetSize(widthMeasureSpec);

            RefitTextWithCarriageReturn(Text, parentWidth);

            // Measuring again after the refit makes the measured size reflect the new font size.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        public float getMinTextSize()
        {
            return minTextSize;
        }

        /// <summary>
        /// Takes pixels, not dp as init uses, and applies from the next refit onward.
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
        /// Sets the ceiling despite the parameter name, also in pixels.
        /// </summary>
        public void setMaxTextSize(int minTextSize)
        {
            this.maxTextSize = minTextSize;
        }
    }
}
