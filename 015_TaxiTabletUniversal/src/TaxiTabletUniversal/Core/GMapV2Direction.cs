using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Road directions between two points, asked of the navigation server named in the vehicle's
    /// navigation settings (its address and port) in the directions JSON form: routes, legs with a
    /// distance and a duration in seconds, and steps with their end locations. Advanced route
    /// calculation asks for the route at the current time, so the duration counts traffic when the
    /// server knows it. No server, no answer or no route gives an invalid result.
    /// </summary>
    public static class GMapV2Direction
    {
        private static readonly HttpClient _httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        public static async Task<GMapV2DirectionResult> GetDirectionsAsync(LatLon from, LatLon to, bool useAdvancedRouteCalculation)
        {
            var settings = AppState.ConfigModules?.VehicleSettings?.NavigationSettings;
            if (settings == null || string.IsNullOrEmpty(settings.NavigationServerIPAddress) || settings.NavigationServerIPAddress == "0.0.0.0" || settings.NavigationServerIPPort <= 0)
            {
                return new GMapV2DirectionResult();
            }
            string url = string.Format(CultureInfo.InvariantCulture, "http://{0}:{1}/maps/api/directions/json?origin={2},{3}&destination={4},{5}&mode=driving{6}",
                settings.NavigationServerIPAddress, settings.NavigationServerIPPort, from.Lat, from.Lon, to.Lat, to.Lon,
                useAdvancedRouteCalculation ? "&departure_time=now" : string.Empty);
            try
            {
                return Parse(await _httpClient.GetStringAsync(url).ConfigureAwait(false));
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is JsonException || ex is KeyNotFoundException || ex is InvalidOperationException)
            {
                return new GMapV2DirectionResult();
            }
        }

        /// <summary>
        /// Reads the first route: distances and durations of its legs are added up (duration in
        /// traffic where given), and the points are the start of the route then each step's end.
        /// </summary>
        public static GMapV2DirectionResult Parse(string json)
        {
            var result = new GMapV2DirectionResult();
            using var document = JsonDocument.Parse(json);
            if (!document.RootElement.TryGetProperty("routes", out var routes) || routes.GetArrayLength() == 0)
            {
                return result;
            }
            foreach (var leg in routes[0].GetProperty("legs").EnumerateArray())
            {
                result.Distance_m += leg.GetProperty("distance").GetProperty("value").GetInt32();
                result.Time_s += (leg.TryGetProperty("duration_in_traffic", out var inTraffic) ? inTraffic : leg.GetProperty("duration")).GetProperty("value").GetInt32();
                if (result.Directions.Count == 0)
                {
                    result.Directions.Add(ReadLatLon(leg.GetProperty("start_location")));
                }
                foreach (var step in leg.GetProperty("steps").EnumerateArray())
                {
                    result.Directions.Add(ReadLatLon(step.GetProperty("end_location")));
                }
            }
            result.IsValid = result.Directions.Count > 0;
            return result;
        }

        private static LatLon ReadLatLon(JsonElement location) => new LatLon(location.GetProperty("lat").GetDouble(), location.GetProperty("lng").GetDouble());
    }
}
