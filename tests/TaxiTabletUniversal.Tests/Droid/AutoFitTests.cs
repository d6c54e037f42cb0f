/*
 * Checks that the auto-fitting text view and button each size their text so the 30-character line
 * fills a 600 px width on a density 2 screen; each probe subclass only exposes the protected
 * OnMeasure to the test.
 */
using Android.Content;
using Android.Content.Res;
using TaxiTabletUniversal.Droid.Controls;

namespace TaxiTabletUniversal.Tests.Droid;

public class AutoFitTests
{
    // 30 characters: measured at half the text size each, the line is 600 px wide at 40 px.
    const string Text = "Back to the app, the next trip";

    [Fact]
    public void AutoFitTextView_fits_its_text_to_the_width_on_a_density_2_screen()
    {
        var view = new TextViewProbe(new Density2Context()) { Text = Text };

        view.Measure(600);

        // At 40 px the line is exactly 600 px wide, so any fit from 39 up to that width passes.
        Assert.InRange(view.TextSize, 39f, 40f);
    }

    [Fact]
    public void AutoFitButton_fits_its_text_to_the_width_on_a_density_2_screen()
    {
        var button = new ButtonProbe(new Density2Context()) { Text = Text };

        button.Measure(600);

        Assert.InRange(button.TextSize, 39f, 40f);
    }

    sealed class Density2Context : ContextWrapper
    {
        /// <summary>
        /// The Resources initializer has already run here, so the density is set on this context's
        /// own metrics.
        /// </summary>
        public Density2Context() => Resources.DisplayMetrics.Density = 2;

        public override Resources Resources { get; } = new();
    }

    sealed class TextViewProbe(Context context) : AutoFitTextView(context)
    {
        /// <summary>
        /// The width goes in directly as the width spec, and 0 as the height spec.
        /// </summary>
        public void Measure(int width) => OnMeasure(width, 0);
    }

    sealed class ButtonProbe(Context context) : AutoFitButton(context)
    {
        public void Measure(int width) => OnMeasure(width, 0);
    }
}
