// Stand-in for the Cynolia SDK's Java side (eu.nets.cynolia.client.LocalModeEventArgs, not served here): only the members this project calls.

namespace DeviceApps.Cynolia
{
	/// <summary>The terminal's answer to a transfer, as a listener's OnLocalMode reads it.</summary>
	sealed class LocalModeEventArgs (int result, string? responseCode, int totalAmount, string? truncatedPan, string? cardIssuerName, string? stanAuth, string? terminalID)
	{
		public int getResult () => result;

		public string? getResponseCode () => responseCode;

		public int getTotalAmount () => totalAmount;

		public string? getTruncatedPan () => truncatedPan;

		public string? getCardIssuerName () => cardIssuerName;

		public string? getStanAuth () => stanAuth;

		public string? getTerminalID () => terminalID;

		public string? getAcquirerMerchantID () => null;
	}
}
