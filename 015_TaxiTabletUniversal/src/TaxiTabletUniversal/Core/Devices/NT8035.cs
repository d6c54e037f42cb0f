/*
 * Drives the two roof-light outputs of an 8035-based IO module over the SLIP databus. It also
 * swaps in a configured tariff for fixed-price jobs whose meter started inside a configured
 * public-holiday window. SetConfigurationParameters parses the PUBLICHOLIDAYS text into start/end
 * pairs kept in _publicHolidays and reads the holiday tariff number. SetRoofLight later checks
 * those pairs through IsFixedPriceJobOnPublicHoliday, so configuration must be applied before the
 * light is set for the override to take effect. The aux output is left unused.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices
{
    public class NT8035 : LorririaBLE8035
    {
        /// <summary>
        /// Event name attached to every log entry written by this class.
        /// </summary>
        private const string EventName = nameof(NT8035);

        public override TransportLayerProtocolType TransportLayerProtocol =>
            TransportLayerProtocolType.SerialDatabusSLIPLrcBcc;

        public override DeviceRole DeviceRoles => DeviceRole.Io | DeviceRole.NT;

        public override string DeviceName => "N. Territory IO Module (8035)";
        public override bool DriverToggleEnabled => false;

        /// <summary>
        /// Each entry is a two-element array of start and end, compared inclusively at both ends in
        /// IsFixedPriceJobOnPublicHoliday.
        /// </summary>
        private readonly List<DateTime[]> _publicHolidays = new List<DateTime[]>();
        /// <summary>
        /// Holiday tariff used unless configuration supplies a parseable PUBLICHOLIDAYTARIFFNUMBER.
        /// </summary>
        private int _publicHolidayTariffNumber = 2;

        public override void SetConfigurationParameters(IEnumerable<string> configParameters)
        {
            base.SetConfigurationParameters(configParameters);
            // Each "KEY=VALUE" entry is split on '=', with the key upper-cased and the value taken
            // from the last piece. An entry without '=' gives the whole string as both key and
            // value. Keys that collide after upper-casing make ToDictionary throw.
            var parameters = configParameters?.Select(i => i.Split('='))?.ToDictionary(i => i.First().ToUpper(), i => i.Last());
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    switch (parameter.Key)
                    {
                        case "PUBLICHOLIDAYS":
                            ParsePublicHolidays(parameter.Value);
                            break;
                        case "PUBLICHOLIDAYTARIFFNUMBER":
                            if (int.TryParse(parameter.Value, out var tariffNumber))
                            {
                                _publicHolidayTariffNumber = tariffNumber;
                            }
                            break;
                    }
                }
            }

            // Runs even when no parameters were given, logging whatever holiday list and tariff
            // are currently held.
            Logger.LogInformation(EventName, "Apply public holidays configuration", new Dictionary<string, object>
            {
                {
                    "Data", new Dictionary<string, object>
                    {
                        { "publicHolidays", _publicHolidays },
                        { "PublicHolidayTariffNumber", _publicHolidayTariffNumber }
                    }
                }
            });
        }

        /// <summary>
        /// Nothing is sent until the device is verified. Light on drives both outputs off. Light
        /// off encodes the tariff on the two outputs: 0 gives off/off, 1 gives on/on, 2 gives
        /// off/on, and any other value gives on/off.
        /// </summary>
        public override void SetRoofLight(bool lightOn, int tariffNumber)
        {
            if (IsVerified)
            {
                if (lightOn)
                {
                    SetOutput1(false);
                    SetOutput2(false);
                }
                else
                {
                    // The holiday check runs only on the light-off path, so it can only change the
                    // tariff pattern and never the light-on state.
                    if (IsFixedPriceJobOnPublicHoliday(out var publicHolidayTariffNumber))
                    {
                        tariffNumber = publicHolidayTariffNumber;
                    }

                    switch (tariffNumber)
                    {
                        case 0:
                            SetOutput1(false);
                            SetOutput2(false);
                            break;
                        case 1:
                            SetOutput1(true);
                            SetOutput2(true);
                            break;
                        case 2:
                            SetOutput1(false);
                            SetOutput2(true);
                            break;
                        default:
                            SetOutput1(true);
                            SetOutput2(false);
                            break;
                    }
                }
            }
        }
        
        protected override void SetAux(bool isLoggedOn)
        {
            // No implementation - output is not used
        }

        /// <summary>
        /// Comma-separated entries take three forms. "ddMMMyyyy" covers the whole day, from
        /// midnight to the next midnight. "ddMMMyyyyTHHmm" runs from that time to the next
        /// midnight. "ddMMMyyyyTHHmm-HHmm" runs from the start to the given time on the same date,
        /// so a start of 1800 with end 2300 covers 18:00 to 23:00.
        /// </summary>
        private void ParsePublicHolidays(string holidays)
        {
            try
            {
                // Clearing first makes each call replace the earlier list; if an exception stops
                // parsing partway, the entries added before it remain.
                _publicHolidays.Clear();
                var dates = holidays.Split(',');
                foreach (var date in dates)
                {
                    // Entries that split into more than two pieces match no branch and are dropped
                    // without a warning.
                    var dateRanges = date.Split('-');
                    // The 'T' search starts at index 9, just past the nine-character date, so a T
                    // inside a month abbreviation is not taken as the time separator. Math.Min
                    // keeps the start index within short strings.
                    if (dateRanges.Length == 1 && dateRanges[0].IndexOf("T", Math.Min(9, dateRanges[0].Length)) == -1)
                    {
                        if (!DateTime.TryParseExact(dateRanges[0], "ddMMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                        {
                            ReportApplyPublicHolidaysError(dateRanges[0]);
                            continue;
                        }
                        // The parsed day has no time part, so the window runs from midnight to the
                        // following midnight.
                        _publicHolidays.Add(new[] { day.Date, day.AddDays(1) });
                    }
                    else if (dateRanges.Length == 1 && dateRanges[0].IndexOf("T") > 0)
                    {
                        if (!DateTime.TryParseExact(dateRanges[0], "ddMMMyyyyTHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                        {
                            ReportApplyPublicHolidaysError(dateRanges[0]);
                            continue;
                        }
                        // From the stated time until midnight at the end of that date.
                        _publicHolidays.Add(new[] { day, day.Date.AddDays(1) });
                    }
                    else if (dateRanges.Length == 2)
                    {
                        if (!DateTime.TryParseExact(dateRanges[0], "ddMMMyyyyTHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var startDay))
                        {
                            ReportApplyPublicHolidaysError(date);
                            continue;
                        }
                        // An end of "0000" means the end of the day; a same-day midnight would
                        // fall before the start.
                        if (dateRanges[1] == "0000")
                        {
                            _publicHolidays.Add(new[] { startDay, startDay.Date.AddDays(1) });
                            continue;
                        }

                        // Only a time of day is read here and applied to the start's date, so the
                        // end always falls on the same calendar date as the start.
                        if (!DateTime.TryParseExact(dateRanges[1], "HHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var endDay))
                        {
                            ReportApplyPublicHolidaysError(date);
                            continue;
                        }
                        _publicHolidays.Add(new[] { startDay, startDay.Date.Add(endDay.TimeOfDay) });
                    }
                }
            }
            catch (Exception e)
            {
                // A null holidays string throws on Split and ends up here, leaving the list as it
                // stood when the exception occurred.
                Logger.LogException(EventName, "Error on parsing public holidays definition, " + e.Message, e);
            }
        }

        /// <summary>
        /// Returns true only for a current job that is fixed price with its meter started, and
        /// whose MeterOnDateTime falls inside any window. The first matching window wins; otherwise
        /// the out value stays 0.
        /// </summary>
        private bool IsFixedPriceJobOnPublicHoliday(out int publicHolidayTariffNumber)
        {
            publicHolidayTariffNumber = 0;
            if (!AppState.Jobs.TryGetCurrentJob(out var job) || job == null || !job.IsFixedPrice || !job.IsMeterStarted)
            {
                return false;
            }

            var meterTime = job.MeterOnDateTime;
            foreach (var publicHoliday in _publicHolidays)
            {
                // Both bounds are inclusive, so a meter time exactly at the next midnight still
                // matches the previous day's window.
                if (meterTime >= publicHoliday[0] && meterTime <= publicHoliday[1])
                {
                    publicHolidayTariffNumber = _publicHolidayTariffNumber;
                    return true;
                }
            }
            
            return false;
        }

        private void ReportApplyPublicHolidaysError(string dateRange)
        {
            Logger.LogWarning(EventName, $"Invalid public holiday date format: {dateRange}");
        }
    }
}
