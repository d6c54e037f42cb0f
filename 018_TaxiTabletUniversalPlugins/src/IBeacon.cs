/*
 * Starts and stops broadcasting a beacon identity built from three identifiers.
 */
using System;

namespace TaxiTabletUniversal.Plugins
{
    public interface IBeacon
    {
        void StartAdvertising(Guid id1, string id2Hex, string id3Hex);
        void StopAdvertising();
    }
}
