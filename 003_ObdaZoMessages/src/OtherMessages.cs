using System;

namespace ObdaZo.Messages
{
  /// <summary>
  /// The pairing a meter to a dispatch identifier.
  /// </summary>
  public class Pairing
  {
    /// <summary>
    /// Starts as an empty string, so an unset identifier is never null.
    /// </summary>
    public string DispatchPairingId { get; set; } = "";
  }

  /// <summary>
  /// Send a Pairing Request to the Taxi Terminal.
  /// </summary>
  public class PairingRequest
  {
    /// <summary>
    /// Stays Guid.Empty until assigned; the text fields below start empty rather than null.
    /// </summary>
    public Guid PairingId { get; set; }
    public string Request { get; set; } = string.Empty;
    public string DispatchSystemId { get; set; } = string.Empty;
  }

  /// <summary>
  /// Receive a Pairing Response from the Taxi terminal.
  /// </summary>
  public class PairingResponse
  {
    public Guid PairingId { get; set; }
    public string Response { get; set; } = string.Empty;
  }
}
