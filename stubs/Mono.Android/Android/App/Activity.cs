// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Reflection;
using Android.Content;

namespace Android.App
{
	/// <summary>
	/// An activity. What it starts is kept with the context's started activities; the runtime
	/// permissions it asks for are granted. An activity of another app on the device whose intent
	/// filter takes the action of an intent started for a result runs in front of this one; the
	/// result it sets is handed to this one's OnActivityResult when it finishes, as this one resumes.
	/// </summary>
	public partial class Activity : Android.Content.ContextWrapper
	{
		Activity? resultTo;
		int resultRequestCode;
		Result resultCode = Result.Canceled;
		Intent? resultData;

		public virtual void StartActivityForResult (Android.Content.Intent intent, int requestCode)
		{
			StartActivity (intent);
			var type = typeof (Activity).Assembly.GetTypes ().FirstOrDefault (t => t.IsSubclassOf (typeof (Activity))
				&& t.GetCustomAttributes<IntentFilterAttribute> ().Any (f => f.Actions.Contains (intent.Action)));
			if (type == null)
				return;
			var activity = (Activity) Activator.CreateInstance (type, true)!;
			activity.Intent = intent;
			activity.resultTo = this;
			activity.resultRequestCode = requestCode;
			PerformPause ();
			activity.PerformCreate (null);
			if (activity.IsFinishing)
				return;
			activity.PerformStart ();
			activity.PerformResume ();
			PerformStop ();
		}

		public virtual void RequestPermissions (string[] permissions, int requestCode) => Grant (permissions);

		public void SetResult (Result resultCode) => SetResult (resultCode, null);

		public void SetResult (Result resultCode, Intent? data)
		{
			this.resultCode = resultCode;
			resultData = data;
		}

		protected virtual void OnActivityResult (int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent? data)
		{
		}

		/// <summary>A finished activity started for a result: it leaves, and the activity that started it gets the result and resumes.</summary>
		void ReturnResult ()
		{
			var caller = Interlocked.Exchange (ref resultTo, null);
			if (caller == null)
				return;
			PerformPause ();
			caller.PerformStart ();
			caller.OnActivityResult (resultRequestCode, resultCode, resultData);
			caller.PerformResume ();
			PerformStop ();
			PerformDestroy ();
		}
	}
}
