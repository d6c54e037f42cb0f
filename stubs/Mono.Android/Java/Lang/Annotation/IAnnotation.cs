// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Lang.Annotation
{
	[Register ("java/lang/annotation/Annotation", "", "")]
	public interface IAnnotation : IJavaObject, IJavaPeerable
	{
		Java.Lang.Class? AnnotationType ();
	}
}
