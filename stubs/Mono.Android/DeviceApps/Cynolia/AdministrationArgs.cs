// Stand-in for the Cynolia SDK's Java side (eu.nets.cynolia.client.AdministrationArgs, not served here): only the members this project calls.

using Java.Interop;

namespace DeviceApps.Cynolia
{
	/// <summary>The administration code, operator and optional data of an administration call (public fields, as the binding reads them).</summary>
	[JavaClass ("eu/nets/cynolia/client/AdministrationArgs")]
	sealed class AdministrationArgs
	{
		public int AdmCode;
		public string? OperID;
		public string? OptionalData;
	}
}
