// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;

namespace AndroidX.Core.App
{
	/// <summary>
	/// A service doing queued work: enqueuing work creates the service (once per class) and hands it
	/// the work on a pool thread, one item after another.
	/// </summary>
	public abstract partial class JobIntentService : Android.App.Service
	{
		static readonly Dictionary<System.Type, (JobIntentService Service, Task Work)> running = new ();

		public override Android.OS.IBinder? OnBind (Intent? intent) => null;

		protected abstract void OnHandleWork (Intent work);

		public static void EnqueueWork (Context context, Java.Lang.Class cls, int jobId, Intent work)
		{
			var type = cls.Type ?? throw new ArgumentException ("The class stands for no managed type", nameof (cls));
			lock (running) {
				if (!running.TryGetValue (type, out var entry)) {
					var service = (JobIntentService) Activator.CreateInstance (type)!;
					service.OnCreate ();
					entry = (service, Task.CompletedTask);
				}
				running [type] = (entry.Service, entry.Work.ContinueWith (_ => entry.Service.OnHandleWork (work), TaskScheduler.Default));
			}
		}
	}
}
