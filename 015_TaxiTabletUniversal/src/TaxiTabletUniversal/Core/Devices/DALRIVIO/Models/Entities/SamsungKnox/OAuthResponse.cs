using System.Text.Json.Serialization;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities.SamsungKnox;

/// <summary>
/// OAuth2 token reply, mapped with System.Text.Json from its snake_case fields.
/// </summary>
public class OAuthResponse
{
    [JsonPropertyName("access_token")]
    public string AccessToken { get; init; } = string.Empty;

    [JsonPropertyName("token_type")]
    public string TokenType { get; init; } = string.Empty;

    [JsonPropertyName("expires_in")]
    public long ExpiresIn { get; init; }

    [JsonPropertyName("scope")]
    public string Scope { get; init; } = string.Empty;
}
