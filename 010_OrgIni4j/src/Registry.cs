/*
 * Exposes the constants of the Java org/ini4j/Registry type to C#. Character and string values are
 * compile-time constants. The charset is read from the Java static field through JNI each time it
 * is requested, using the peer-member table declared at the end.
 */
using System;

namespace Org.Ini4j;

[Android.Runtime.Register ("org/ini4j/Registry", DoNotGenerateAcw = true)]
[Obsolete ("Use the 'Org.Ini4j.IRegistry' type. This class will be removed in a future release.")]
public abstract class Registry : Java.Lang.Object
{
	/// <summary>
	/// EscapeChar and KeySeparator share the backslash value, so code cannot tell them apart by
	/// value alone.
	/// </summary>
	[Android.Runtime.Register ("ESCAPE_CHAR")]
	[Obsolete ("Use 'Org.Ini4j.IRegistry.EscapeChar'. This class will be removed in a future release.")]
	public const char EscapeChar = '\\';

	[Android.Runtime.Register ("KEY_SEPARATOR")]
	[Obsolete ("Use 'Org.Ini4j.IRegistry.KeySeparator'. This class will be removed in a future release.")]
	public const char KeySeparator = '\\';

	[Android.Runtime.Register ("LINE_SEPARATOR")]
	[Obsolete ("Use 'Org.Ini4j.IRegistry.LineSeparator'. This class will be removed in a future release.")]
	public const string LineSeparator = "\r\n";

	[Android.Runtime.Register ("TYPE_SEPARATOR")]
	[Obsolete ("Use 'Org.Ini4j.IRegistry.TypeSeparator'. This class will be removed in a future release.")]
	public const char TypeSeparator = ':';

	[Android.Runtime.Register ("PATH_SEPARATOR")]
	[Obsolete ("Use 'Org.Ini4j.IProfile.PathSeparator'. This class will be removed in a future release.")]
	public const char PathSeparator = '/';

	/// <summary>
	/// Being internal, this constructor stops code outside this assembly from deriving from the
	/// abstract class.
	/// </summary>
	internal Registry ()
	{
	}

	[Android.Runtime.Register ("FILE_ENCODING")]
	[Obsolete ("Use 'Org.Ini4j.IRegistry.FileEncoding'. This class will be removed in a future release.")]
	public static Java.Nio.Charset.Charset FileEncoding {
		get {
			// TransferLocalRef hands the local JNI reference returned by the field read to the
			// wrapper, which then owns releasing it.
			return Java.Lang.Object.GetObject<Java.Nio.Charset.Charset>(
			(_members.StaticFields.GetObjectValue ("FILE_ENCODING.Ljava/nio/charset/Charset;")).Handle,
			Android.Runtime.JniHandleOwnership.TransferLocalRef
			)!;
		}
	}

	/// <summary>
	/// Static field lookups in FileEncoding resolve against the Java class named here.
	/// </summary>
	private static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("org/ini4j/Registry", typeof (Registry));
}
