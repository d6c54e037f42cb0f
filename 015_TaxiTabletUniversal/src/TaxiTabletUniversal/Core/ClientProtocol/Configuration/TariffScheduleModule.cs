using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// The tariff schedule module (VehicleModuleType.TariffScheduleModule): a UTF-8 JSON object
    /// mapping each fleet sequence number to its FleetTariffSchedule. A schedule's times are
    /// minutes after local midnight (StartTime included, EndTime excluded); an override for
    /// today's date replaces that schedule's weekly entries for the day.
    /// </summary>
    public class TariffScheduleModule : IConfigPacket
    {
        private Dictionary<int, FleetTariffSchedule> _SchedulesByFleet = new Dictionary<int, FleetTariffSchedule>();

        /// <summary>The tariff type the last look-up used: the one asked for, else the fleet's default.</summary>
        public int SelectedTariffType { get; private set; }
        public int DefaultTariffType { get; private set; }
        /// <summary>The first tariff the last look-up found scheduled now.</summary>
        public int DefaultTariffId { get; private set; }
        public bool IsDefaultTariffIdPresent => DefaultTariffId > 0;

        public TariffScheduleModule() { }
        public TariffScheduleModule(byte[] data) { Parse(data); }

        public void Parse(byte[] data)
        {
            if (JsonSerializer.TryDeserialize(Encoding.UTF8.GetString(data), out Dictionary<int, FleetTariffSchedule> schedules, out var ex))
            {
                _SchedulesByFleet = schedules;
            }
            else
            {
                throw ex;
            }
        }

        /// <summary>
        /// The ids of the tariffs scheduled now for the fleet, the trip type (1 booking, 2 hail, as
        /// TripType) and the tariff type (0 or less: the fleet's default type).
        /// </summary>
        public List<int> GetScheduledTariffs(int fleetSequenceNumber, int tripType, int tariffType)
        {
            ResetTariffs();
            if (!_SchedulesByFleet.TryGetValue(fleetSequenceNumber, out var fleetSchedule))
            {
                return new List<int>();
            }

            DefaultTariffType = fleetSchedule.DefaultTariffType;
            SelectedTariffType = tariffType > 0 ? tariffType : fleetSchedule.DefaultTariffType;

            var now = DateTime.Now;
            var minuteOfDay = (int)now.TimeOfDay.TotalMinutes;
            var tariffIds = new List<int>();
            foreach (var tariffSchedule in fleetSchedule.TariffSchedules.Where(x => x.TariffTypeID == SelectedTariffType &&
                         (x.TripType == (int)TripType.AllTypes || x.TripType == tripType)))
            {
                var overrides = tariffSchedule.ScheduleOverrides.Where(x => x.OverrideDate.Date == now.Date).Select(x => x.OverrideScheduleInfo).ToList();
                var todays = overrides.Any() ? overrides : tariffSchedule.Schedules.Where(x => x.DayOfWeek == (int)now.DayOfWeek).Select(x => x.TariffScheduleInfo);
                tariffIds.AddRange(todays.Where(x => x.StartTime <= minuteOfDay && minuteOfDay < x.EndTime && x.SoftmeterTariffId > 0).Select(x => x.SoftmeterTariffId));
            }

            DefaultTariffId = tariffIds.FirstOrDefault();
            return tariffIds.Distinct().ToList();
        }

        /// <summary>Forgets the last look-up, so the next trip starts from the schedule again.</summary>
        public void ResetTariffs()
        {
            SelectedTariffType = 0;
            DefaultTariffId = 0;
        }
    }
}
