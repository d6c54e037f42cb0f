// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App.Usage
{
	public partial class NetworkStats : Java.Lang.Object
	{
		readonly Queue<Bucket> buckets;

		internal NetworkStats (IEnumerable<Bucket> buckets)
		{
			this.buckets = new Queue<Bucket> (buckets);
		}

		public bool HasNextBucket => buckets.Count > 0;

		public bool GetNextBucket (Bucket bucketOut)
		{
			if (!buckets.TryDequeue (out var next))
				return false;
			bucketOut.RxBytes = next.RxBytes;
			bucketOut.TxBytes = next.TxBytes;
			return true;
		}

		public partial class Bucket : Java.Lang.Object
		{
			public long RxBytes { get; internal set; }

			public long TxBytes { get; internal set; }
		}
	}
}
