namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// How PrintBytesHelper.AppendLine places text on a printer line.
    /// </summary>
    public enum PrintAlignment
    {
        Left,
        Right,
        Center,
        /// <summary>
        /// The text is repeated across the whole line: "-" gives a rule, " " a blank line.
        /// </summary>
        Repeat,
        /// <summary>
        /// "LABEL|value": the label starts the line and the value ends it.
        /// </summary>
        RightAlignAfterPipe
    }
}
