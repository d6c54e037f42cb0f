// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Locations
{
	public partial class Location : Java.Lang.Object
	{
		public Location (string? provider)
		{
			Provider = provider;
		}

		public string? Provider { get; set; }

		/// <summary>Milliseconds since 1 January 1970 UTC.</summary>
		public long Time { get; set; }

		public float Accuracy { get; set; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public float Speed { get; set; }

		public float Bearing { get; set; }

		public bool IsFromMockProvider { get; set; }

		/// <summary>The same mock flag, as API 31 and later name it.</summary>
		public bool IsMock => IsFromMockProvider;
	}
}
