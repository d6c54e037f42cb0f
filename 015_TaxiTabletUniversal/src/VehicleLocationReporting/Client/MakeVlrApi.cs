using DALRIVIO.Practices.HttpClients.V2;

namespace VehicleLocationReporting.Client;

/// <summary>
/// Makes clients of the vehicle location reporting service.
/// </summary>
public static class MakeVlrApi
{
    /// <summary>
    /// A client for the service at serverUrl, sending apiKey with every call.
    /// </summary>
    public static IVehicleLocationReportingApi ApiManager(string serverUrl, string apiKey)
    {
        var service = ServiceBuilder.Start("VehicleLocationReporting")
            .WithBaseUrl(serverUrl)
            .WithApiFormat().NoWrap_2022_06()
            .WithHeader("ApiKey", apiKey ?? string.Empty)
            .Build();
        return new VehicleLocationReportingApi(service.MakeClient());
    }
}
