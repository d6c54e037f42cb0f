// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;

namespace Android.Net.Nsd
{
	/// <summary>
	/// Network service discovery: the host's network announces no services, so a discovery starts
	/// and finds nothing.
	/// </summary>
	public sealed partial class NsdManager : Java.Lang.Object
	{
		readonly List<IDiscoveryListener> discoveries = new ();

		public void DiscoverServices (string serviceType, NsdProtocol protocolType, IDiscoveryListener listener)
		{
			lock (discoveries) {
				if (discoveries.Contains (listener)) {
					listener.OnStartDiscoveryFailed (serviceType, NsdFailure.AlreadyActive);
					return;
				}
				discoveries.Add (listener);
			}
			listener.OnDiscoveryStarted (serviceType);
		}

		public void StopServiceDiscovery (IDiscoveryListener listener)
		{
			lock (discoveries) {
				if (!discoveries.Remove (listener))
					throw new Java.Lang.IllegalArgumentException ("listener not registered");
			}
			// The stopped callback gets an empty service type here; Android passes the type the
			// discovery was started with.
			listener.OnDiscoveryStopped ("");
		}

		/// <summary>
		/// Every resolve fails here with InternalError; on Android, resolving a found service
		/// reaches OnServiceResolved with its host and port.
		/// </summary>
		public void ResolveService (NsdServiceInfo serviceInfo, IResolveListener listener) =>
			listener.OnResolveFailed (serviceInfo, NsdFailure.InternalError);

		public interface IDiscoveryListener : IJavaObject, IDisposable
		{
			void OnDiscoveryStarted (string? serviceType);

			void OnDiscoveryStopped (string? serviceType);

			void OnServiceFound (NsdServiceInfo? serviceInfo);

			void OnServiceLost (NsdServiceInfo? serviceInfo);

			void OnStartDiscoveryFailed (string? serviceType, [GeneratedEnum] NsdFailure errorCode);

			void OnStopDiscoveryFailed (string? serviceType, [GeneratedEnum] NsdFailure errorCode);
		}

		public interface IResolveListener : IJavaObject, IDisposable
		{
			void OnResolveFailed (NsdServiceInfo? serviceInfo, [GeneratedEnum] NsdFailure errorCode);

			void OnServiceResolved (NsdServiceInfo? serviceInfo);
		}
	}
}
