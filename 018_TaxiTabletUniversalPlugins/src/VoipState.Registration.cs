/*
 * Lists VoIP client states covering registration, calling, connection and deregistration.
 */
namespace TaxiTabletUniversal.Plugins;

public enum VoipState
{
    WaitingForOperator,
    Nothing,
    Idle,
    StartRegistering,
    Registering,
    Registered,
    Calling,
    Connected,
    Answered,
    Disconnected,
    Deregestering
}
