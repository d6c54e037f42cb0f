// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	/// <summary>
	/// Marks a class of the stand-in device as the Java side of a bound Java type: JNI calls for the
	/// type named (e.g. "com/squareup/sdk/pos/PosSdk") reach its members of the same Java names.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class JavaClassAttribute : Attribute
	{
		public JavaClassAttribute (string jniTypeName)
		{
			JniTypeName = jniTypeName;
		}

		public string JniTypeName { get; }
	}
}
