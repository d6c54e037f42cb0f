// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	/// <summary>
	/// Calls that pass their arguments as a stackalloc'd span; each pins the span and makes the
	/// pointer call of JniPeerMembers.
	/// </summary>
	public static class JniPeerMembersSpanExtensions
	{
		public static unsafe JniObjectReference StartCreateInstance (this JniPeerMembers.JniInstanceMethods methods, string constructorSignature, Type declaringType, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.StartCreateInstance (constructorSignature, declaringType, p);
		}

		public static unsafe void FinishCreateInstance (this JniPeerMembers.JniInstanceMethods methods, string constructorSignature, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.FinishCreateInstance (constructorSignature, self, p);
		}

		public static unsafe JniObjectReference InvokeVirtualObjectMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualObjectMethod (encodedMember, self, p);
		}

		public static unsafe void InvokeVirtualVoidMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.InvokeVirtualVoidMethod (encodedMember, self, p);
		}
	}
}
