// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	/// <summary>
	/// Broadcasts within the process: a broadcast goes, on the caller's thread, to each receiver
	/// registered with a filter holding its action.
	/// </summary>
	public abstract partial class Context
	{
		static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> receivers = new ();

		public virtual Intent? RegisterReceiver (BroadcastReceiver? receiver, IntentFilter? filter)
		{
			if (receiver != null && filter != null)
				lock (receivers)
					receivers.Add ((receiver, filter));
			// The battery state is sticky: it is answered at once (the host runs on mains power, full).
			return filter?.HasAction (Intent.ActionBatteryChanged) == true
				? new Intent (Intent.ActionBatteryChanged).PutExtra ("level", 100).PutExtra ("scale", 100).PutExtra ("status", (int) Android.OS.BatteryStatus.Full)
				: null;
		}

		public virtual void UnregisterReceiver (BroadcastReceiver? receiver)
		{
			lock (receivers)
				receivers.RemoveAll (r => r.Receiver == receiver);
		}

		public virtual void SendBroadcast (Intent? intent)
		{
			List<BroadcastReceiver> toTell;
			lock (receivers)
				toTell = receivers.Where (r => r.Filter.HasAction (intent?.Action)).Select (r => r.Receiver).Distinct ().ToList ();
			foreach (var receiver in toTell)
				receiver.OnReceive (this, intent);
		}
	}
}
