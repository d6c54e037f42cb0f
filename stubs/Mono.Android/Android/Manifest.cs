// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android
{
	public sealed partial class Manifest : Java.Lang.Object
	{
		public sealed partial class Permission : Java.Lang.Object
		{
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string AccessBackgroundLocation = "android.permission.ACCESS_BACKGROUND_LOCATION";
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
			public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
			public const string RecordAudio = "android.permission.RECORD_AUDIO";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string ReadMediaAudio = "android.permission.READ_MEDIA_AUDIO";
			public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
			public const string ReadMediaVideo = "android.permission.READ_MEDIA_VIDEO";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
