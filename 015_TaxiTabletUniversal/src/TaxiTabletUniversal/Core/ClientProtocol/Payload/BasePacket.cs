/*
 * Base for payload packets, adding to ByteConverter a flag set through SetAllowUnScaledMIF that
 * derived packets read as AllowUnscaledMIF.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public abstract class BasePacket : ByteConverter, IRequiresAllowUnScaledMIF
    {
        protected bool AllowUnscaledMIF { get; private set; }
            
        public void SetAllowUnScaledMIF( bool value)
        {
            AllowUnscaledMIF = value;
        }

    }
}
