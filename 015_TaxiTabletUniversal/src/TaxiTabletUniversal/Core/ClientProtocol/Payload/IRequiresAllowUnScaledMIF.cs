namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// Sets whther a MIF unscaled by the ScaleFactor is accepted when imported.
    /// </summary>
    public interface IRequiresAllowUnScaledMIF
    {

        /// <summary>
        /// Set to whether unscaled or scaled MIF data is accepted.
        /// </summary>
        /// <param name="value">If true unscaled MIF is accepted as well as MIF stored as multiplied by scale factor **DEFAULT**</param>
        void SetAllowUnScaledMIF(bool value);
    }
}
