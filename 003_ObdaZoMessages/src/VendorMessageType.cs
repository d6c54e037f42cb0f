/*
 * Kinds of vendor message, numbered implicitly 0 to 16; each request precedes its response. An
 * unset Type field therefore reads as PaymentRequest (0).
 */
namespace ObdaZo.Messages
{
    public enum VendorMessageType
    {
        PaymentRequest,
        PaymentResponse,
        ShiftStartRequest,
        ShiftStartResponse,
        ShiftEndRequest,
        ShiftEndResponse,
        BrandingDataRequest,
        BrandingDataResponse,
        ConfigurationDataRequest,
        ConfigurationDataResponse,
        StatusRequest,
        StatusResponse,
        StatusUpdate,
        ConnectionStatus,
        PairingRequest,
        PairingResponse,
        LocationUpdate
    }
}
