using System;
using Android.Runtime;

namespace Org.Webrtc
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/annotation[@name='NativeClassQualifiedName']"
	[Annotation ("org.webrtc.NativeClassQualifiedName")]
	public class NativeClassQualifiedNameAttribute : Attribute
	{
		
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/annotation[@name='NativeClassQualifiedName']/method[@name='value' and count(parameter)=0]"
		[Register ("value")]
		public string Value {
			// Holds the native class name for the annotated member; the setter lets attribute
			// syntax assign it by name.
			get ; set;
		}

		public NativeClassQualifiedNameAttribute ()
		{
		}
	}
}
