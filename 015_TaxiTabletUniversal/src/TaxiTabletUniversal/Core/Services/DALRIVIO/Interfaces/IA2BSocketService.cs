/*
 * Exposes a MessageReceived event whose argument pairs the DALRIVIO MessageType with its message,
 * which may be null.
 */
using DALRIVIO.Practices;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
using DALRIVIOMessageBase = TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.BaseMessage;

namespace TaxiTabletUniversal.Core.Services.DALRIVIO.Interfaces;

public interface IA2BSocketService
{
    event EventHandler<(MessageType Type, DALRIVIOMessageBase? Message)> MessageReceived;
}
