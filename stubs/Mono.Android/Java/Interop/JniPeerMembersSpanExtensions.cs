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

		public static unsafe void InvokeVirtualVoidMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.InvokeVirtualVoidMethod (encodedMember, self, p);
		}

		public static unsafe bool InvokeVirtualBooleanMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualBooleanMethod (encodedMember, self, p);
		}

		public static unsafe sbyte InvokeVirtualSByteMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualSByteMethod (encodedMember, self, p);
		}

		public static unsafe char InvokeVirtualCharMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualCharMethod (encodedMember, self, p);
		}

		public static unsafe short InvokeVirtualInt16Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualInt16Method (encodedMember, self, p);
		}

		public static unsafe int InvokeVirtualInt32Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualInt32Method (encodedMember, self, p);
		}

		public static unsafe long InvokeVirtualInt64Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualInt64Method (encodedMember, self, p);
		}

		public static unsafe float InvokeVirtualSingleMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualSingleMethod (encodedMember, self, p);
		}

		public static unsafe double InvokeVirtualDoubleMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualDoubleMethod (encodedMember, self, p);
		}

		public static unsafe JniObjectReference InvokeVirtualObjectMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeVirtualObjectMethod (encodedMember, self, p);
		}

		public static unsafe void InvokeAbstractVoidMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.InvokeAbstractVoidMethod (encodedMember, self, p);
		}

		public static unsafe bool InvokeAbstractBooleanMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractBooleanMethod (encodedMember, self, p);
		}

		public static unsafe sbyte InvokeAbstractSByteMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractSByteMethod (encodedMember, self, p);
		}

		public static unsafe char InvokeAbstractCharMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractCharMethod (encodedMember, self, p);
		}

		public static unsafe short InvokeAbstractInt16Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractInt16Method (encodedMember, self, p);
		}

		public static unsafe int InvokeAbstractInt32Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractInt32Method (encodedMember, self, p);
		}

		public static unsafe long InvokeAbstractInt64Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractInt64Method (encodedMember, self, p);
		}

		public static unsafe float InvokeAbstractSingleMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractSingleMethod (encodedMember, self, p);
		}

		public static unsafe double InvokeAbstractDoubleMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractDoubleMethod (encodedMember, self, p);
		}

		public static unsafe JniObjectReference InvokeAbstractObjectMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeAbstractObjectMethod (encodedMember, self, p);
		}

		public static unsafe void InvokeNonvirtualVoidMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.InvokeNonvirtualVoidMethod (encodedMember, self, p);
		}

		public static unsafe bool InvokeNonvirtualBooleanMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualBooleanMethod (encodedMember, self, p);
		}

		public static unsafe sbyte InvokeNonvirtualSByteMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualSByteMethod (encodedMember, self, p);
		}

		public static unsafe char InvokeNonvirtualCharMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualCharMethod (encodedMember, self, p);
		}

		public static unsafe short InvokeNonvirtualInt16Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualInt16Method (encodedMember, self, p);
		}

		public static unsafe int InvokeNonvirtualInt32Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualInt32Method (encodedMember, self, p);
		}

		public static unsafe long InvokeNonvirtualInt64Method (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualInt64Method (encodedMember, self, p);
		}

		public static unsafe float InvokeNonvirtualSingleMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualSingleMethod (encodedMember, self, p);
		}

		public static unsafe double InvokeNonvirtualDoubleMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualDoubleMethod (encodedMember, self, p);
		}

		public static unsafe JniObjectReference InvokeNonvirtualObjectMethod (this JniPeerMembers.JniInstanceMethods methods, string encodedMember, IJavaPeerable self, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeNonvirtualObjectMethod (encodedMember, self, p);
		}

		public static unsafe void InvokeVoidMethod (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.InvokeVoidMethod (encodedMember, p);
		}

		public static unsafe bool InvokeBooleanMethod (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeBooleanMethod (encodedMember, p);
		}

		public static unsafe sbyte InvokeSByteMethod (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeSByteMethod (encodedMember, p);
		}

		public static unsafe char InvokeCharMethod (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeCharMethod (encodedMember, p);
		}

		public static unsafe short InvokeInt16Method (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeInt16Method (encodedMember, p);
		}

		public static unsafe int InvokeInt32Method (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeInt32Method (encodedMember, p);
		}

		public static unsafe long InvokeInt64Method (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeInt64Method (encodedMember, p);
		}

		public static unsafe float InvokeSingleMethod (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeSingleMethod (encodedMember, p);
		}

		public static unsafe double InvokeDoubleMethod (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeDoubleMethod (encodedMember, p);
		}

		public static unsafe JniObjectReference InvokeObjectMethod (this JniPeerMembers.JniStaticMethods methods, string encodedMember, ReadOnlySpan<JniArgumentValue> parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.InvokeObjectMethod (encodedMember, p);
		}
	}
}
