/*
 * Decodes the meter's numbered tariffs, groups them by fleet and chooses which ones a driver may
 * pick. Parse reads a flags byte and a one-byte count, then one length-prefixed block per tariff.
 * Each block holds the standard configuration followed by the extended configuration, which gets
 * whatever bytes of the block remain. GetActiveTariffs keeps the tariffs whose UTC validity window
 * contains the current time, and GetSupportedTariffs then narrows that set using the current
 * tariff and any schedule.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class MeterNumberedTariffsModule : BasePacket, IConfigPacket
    {
#pragma warning disable IDE0052 // Remove unread private members
        private int Flags;
#pragma warning restore IDE0052 // Remove unread private members

        /// <summary>
        /// Per-fleet bags of tariffs; one fleet can hold several tariffs with the same ID that
        /// differ in validity window.
        /// </summary>
        private readonly Dictionary<int, ConcurrentBag<SoftMeterTariff>> _TariffsByFleet = new();

        public MeterNumberedTariffsModule() { }
        public MeterNumberedTariffsModule(byte[] data) { Parse(data); }

        public void Parse(byte[] data)
        {
            int index = 0;
            _TariffsByFleet.Clear();

            Flags = data[index++];
            var tariffcount = data[index++];

            for (var i = 0; i < tariffcount; i++)
            {
                ushort blockSize;
                ReadBigEndian(data, ref index, out blockSize);

                var endOfBlock = index + blockSize;

                SoftMeterTariff meterTariff = new SoftMeterTariff();
                var standardData = index;
                meterTariff.ParseStandardConfiguration(data, ref index);

                // Example: with a 40-byte block whose standard part consumes 25 bytes, the
                // extended parser is given 15 bytes.
                var extendedDataBlockSize = blockSize - (index - standardData);
                meterTariff.ParseExtendedConfiguration(data, ref index, extendedDataBlockSize, true);

                // A tariff with ID 0 or below is dropped, but its block is still skipped below.
                if (meterTariff.TariffId > 0)
                {
                    if (!_TariffsByFleet.TryGetValue(meterTariff.FleetSequenceNumber, out var bag))
                    {
                        bag = new ConcurrentBag<SoftMeterTariff>();
                        _TariffsByFleet.TryAdd(meterTariff.FleetSequenceNumber, bag);
                    }

                    bag.Add(meterTariff);
                }

                // Resetting to the block end keeps later tariffs aligned whatever the parsers
                // consumed.
                index = endOfBlock;
            }
        }
        
        // this handles filtering out inactive tariffs based on activation/expiry
        private ImmutableDictionary<int, SoftMeterTariff> GetActiveTariffs(int fleetSequenceNumber)
        {
            if (_TariffsByFleet.TryGetValue(fleetSequenceNumber, out var bag))
            {
                var now = DateTime.UtcNow;

                var tariffsOrderedByPriority =
                    from tariff in bag
                    where now >= tariff.ActivationDateTime_UTC && now < tariff.ExpirationDateTime_UTC
                    orderby tariff.ActivationDateTime_UTC
                    select tariff;

                var result = new Dictionary<int, SoftMeterTariff>();

                foreach (var tariff in tariffsOrderedByPriority)
                {
                    // Tariffs arrive in order of activation time, so for a repeated ID the most
                    // recently activated active tariff wins.
                    result[tariff.TariffId] = tariff;
                }

                return result.ToImmutableDictionary();
            }

            return ImmutableDictionary<int, SoftMeterTariff>.Empty;
        }

        public ImmutableDictionary<int, SoftMeterTariff> GetSupportedTariffs(int fleetSequenceNumber, int tariffId, List<int> scheduledTariffIds)
        {
            var activeTariffs = GetActiveTariffs(fleetSequenceNumber);

            // With a schedule, a manually selectable tariff must also carry a schedule exception
            // or appear in the schedule. The current tariffId is always kept if it is active.
            if (scheduledTariffIds.Any())
            {
                return activeTariffs.Where(x =>
                        x.Key == tariffId ||
                        x.Value.IsManualSelectionAllowed &&
                        (x.Value.IsManualSelectionScheduleExceptionPresent || scheduledTariffIds.Contains(x.Key))
                ).ToImmutableDictionary();
            }

            // With no schedule, every active tariff that allows manual selection is offered, along
            // with the current tariff.
            return activeTariffs.Where(x =>
                    x.Key == tariffId ||
                    x.Value.IsManualSelectionAllowed
            ).ToImmutableDictionary();
        }
    }
}
