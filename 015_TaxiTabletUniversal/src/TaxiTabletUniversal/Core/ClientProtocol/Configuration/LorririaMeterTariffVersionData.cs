/*
 * Reports the meter tariff configuration version as the highest tariff table version held in app
 * state, and assignments store that value in place of the given one.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class LorririaMeterTariffVersionData : ConfigVersionData
    {
        public override uint VersionNumber { get => AppState.ConfigModules.LorririaMeterTariffTable.HighestTariffTableVersion; set => base.VersionNumber = AppState.ConfigModules.LorririaMeterTariffTable.HighestTariffTableVersion; }
    }
}
