using System;

namespace TaxiTabletUniversal.Core;

/// <summary>
/// The job bridge's bearer token reply, stored per driver until it expires. Expiry is the Unix
/// time in seconds; an empty reply (no token, expiry 0) counts as expired.
/// </summary>
public class AuthResponse
{
    public string Token { get; set; } = string.Empty;

    public long Expiry { get; set; }

    public bool HasToken => !string.IsNullOrEmpty(Token);

    public bool IsExpired => DateTimeOffset.UtcNow.ToUnixTimeSeconds() >= Expiry;
}
