// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Util.Concurrent
{
	[Register ("java/util/concurrent/BlockingQueue", "", "")]
	public interface IBlockingQueue : IJavaObject, IJavaPeerable
	{
	}
}
