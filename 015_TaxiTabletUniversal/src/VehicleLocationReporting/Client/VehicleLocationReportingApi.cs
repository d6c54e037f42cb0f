/*
 * Posts each vehicle location report to the "location" route and turns the HTTP result into a
 * ServiceOutcome. Location returns this same instance.
 */
using DALRIVIO.Practices.HttpClients.V2;
using DALRIVIO.Practices.Outcomes;
using VehicleLocationReporting.Messages;

namespace VehicleLocationReporting.Client;

/// <summary>
/// Calls the vehicle location reporting service over HTTP.
/// </summary>
public class VehicleLocationReportingApi : IVehicleLocationReportingApi, ILocationApi
{
    private readonly IApiClient _client;

    public VehicleLocationReportingApi(IApiClient client)
    {
        _client = client;
    }

    /// <summary>
    /// One object serves both interfaces, so no second client is made.
    /// </summary>
    public ILocationApi Location => this;

    public Task<ServiceOutcome> Report(VehicleLocationReport report) => _client.Post("location", report).AsOutcome();
}
