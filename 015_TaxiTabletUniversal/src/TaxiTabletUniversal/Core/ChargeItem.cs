using System.Drawing;

namespace TaxiTabletUniversal.Core;

/// <summary>
/// One line of a job's price breakdown: a label and its already formatted amount. Color is
/// Color.Empty for a plain line (the list's own text colour); headings and totals pass theirs.
/// </summary>
public class ChargeItem
{
    public string Label { get; }

    public string Value { get; }

    public Color Color { get; }

    public ChargeItem(string label, string value, Color color = default)
    {
        Label = label;
        Value = value;
        Color = color;
    }
}
