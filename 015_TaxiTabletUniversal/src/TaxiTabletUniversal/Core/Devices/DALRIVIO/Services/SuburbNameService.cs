/*
 * Loads suburb records from a CSV embedded in this assembly when constructed, then answers lookups
 * by scanning every record for the one nearest a coordinate. Distance is straight-line over raw
 * latitude and longitude degrees. Load problems are reported as analytics warnings or logged,
 * leaving the list empty or partly filled. Lookups turn any exception into null or the "SUBURB"
 * default.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using TaxiTabletUniversal.Core.Analytics.Enums;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Services
{
    public class SuburbNameService
    {
        private const string EventName = "SuburbNameService";
        private const string DefaultSuburbName = "SUBURB";

        private readonly List<SuburbItem> _suburbs = new();

        public SuburbNameService()
        {
            InitSuburbNames();
        }

        public string FindSuburbName(double latitude, double longitude)
        {
            try
            {
                // With no records FindSuburb returns null, so the result falls back to the default
                // name.
                return FindSuburb(latitude, longitude)?.Name ?? DefaultSuburbName;
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, nameof(FindSuburbName), ex);
                return DefaultSuburbName;
            }
        }

        public SuburbItem? FindSuburb(double latitude, double longitude)
        {
            try
            {
                // Aggregate without a seed throws on an empty list, and the catch turns that into
                // null. Example: for point (-33.87, 151.21), a record at (-33.88, 151.20) is about
                // 0.0141 away and one at (-33.90, 151.21) is 0.03 away, so the first record wins.
                return _suburbs
                    .Select(s => new { SuburbItem = s, Distance2 = Math.Sqrt(Math.Pow(latitude - s.Latitude, 2) + Math.Pow(longitude - s.Longitude, 2)) })
                    .Aggregate((p1, p2) =>
                    {
                        // Strict less-than means that on equal distances the later record is kept.
                        return p1.Distance2 < p2.Distance2 ? p1 : p2;
                    })
                    .SuburbItem;
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, nameof(FindSuburb), ex);
                return (null);
            }
        }

        private void InitSuburbNames()
        {
            try
            {
                _suburbs.Clear();

                // Ensure Australia suburb names CSV file is included in the project with the format string in the next line. 
                // See https://stackoverflow.com/questions/15864111/how-to-read-embedded-resources-from-a-c-sharp-console-library
                // https://wiki.openstreetmap.org/wiki/Australian_postcodes             
                var assembly = Assembly.GetAssembly(typeof(SuburbNameService));
                if (assembly == null)
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.SuburbNameService, new object[] { AppAnalyticsType.Warning, "Failed to load suburb name assembly" });
                    return;
                }

                // The name must match the embedded resource exactly; a null stream means no
                // resource by that name was found.
                using (var resourceStream = assembly.GetManifestResourceStream("TaxiTabletUniversal.Core.Devices.DALRIVIO.Resources.AustraliaSuburbs.csv"))
                {
                    if (resourceStream == null)
                    {
                        AppState.AppAnalytics.Report(AppAnalyticsEvent.SuburbNameService, new object[] { AppAnalyticsType.Warning, "Failed to load suburb name data from embedded resource" });
                        return;
                    }

                    using (var reader = new StreamReader(resourceStream))
                    {
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            var values = line?.Split(',');
                            // Each usable row has exactly five comma-separated fields, in the
                            // order name, postcode, state, latitude, longitude, and the first
                            // three must be non-empty. Rows with more fields, such as quoted names
                            // containing commas, are skipped.
                            if (values == null || values.Length != 5 || string.IsNullOrEmpty(values[0]) || string.IsNullOrEmpty(values[1]) || string.IsNullOrEmpty(values[2]))
                                continue;

                            // A header row or any non-numeric coordinate fails parsing, and the
                            // row is skipped.
                            if (!double.TryParse(values[3]?.Trim(), out double latitude))
                                continue;

                            if (!double.TryParse(values[4]?.Trim(), out double longitude))
                                continue;

                            _suburbs.Add(new SuburbItem(postcode: values[1].Trim(), states: values[2].Trim(), title: values[0].Trim(), latitude: latitude, longtitude: longitude));
                        }

                        if (_suburbs.Count == 0)
                        {
                            AppState.AppAnalytics.Report(AppAnalyticsEvent.SuburbNameService, new object[] { AppAnalyticsType.Warning, "Suburb names data not available" });
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows added before an exception remain in the list.
                Logger.LogException(EventName, nameof(InitSuburbNames), ex);
            }
        }
    }
}
