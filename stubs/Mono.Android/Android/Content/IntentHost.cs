// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public partial class Intent
	{
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";

		public Intent (string? action)
		{
			Action = action;
		}

		public Intent (string? action, Android.Net.Uri? uri)
		{
			Action = action;
			Data = uri;
		}

		public string? Action { get; set; }

		public Android.Net.Uri? Data { get; set; }

		public string? Type { get; set; }

		public string? Package { get; set; }

		public ActivityFlags Flags { get; set; }

		public virtual Intent SetAction (string? action)
		{
			Action = action;
			return this;
		}

		/// <summary>
		/// Leaves Type as it was, unlike Android, whose setData also clears any type set before.
		/// </summary>
		public virtual Intent SetData (Android.Net.Uri? data)
		{
			Data = data;
			return this;
		}

		public virtual Intent SetDataAndType (Android.Net.Uri? data, string? type)
		{
			Data = data;
			Type = type;
			return this;
		}

		public virtual Intent SetPackage (string? packageName)
		{
			Package = packageName;
			return this;
		}

		public virtual Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public virtual Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}
	}
}
