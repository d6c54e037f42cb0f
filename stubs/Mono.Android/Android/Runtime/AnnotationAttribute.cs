// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Runtime
{
	/// <summary>Names the Java annotation a managed attribute binds.</summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
	public class AnnotationAttribute : Attribute
	{
		public AnnotationAttribute (string javaName)
		{
			JavaName = javaName;
		}

		public string JavaName { get; }
	}
}
