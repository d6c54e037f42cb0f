// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	/// <summary>
	/// The members of one Java peer type. With no Java VM behind this stand-in, a JNI invocation
	/// returns the default of its type and a peer is created without a Java object.
	/// </summary>
	public partial class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
			: this (jniPeerTypeName, managedPeerType, false)
		{
		}

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			IsInterface = isInterface;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods ();
			StaticMethods = new JniStaticMethods ();
			InstanceFields = new JniInstanceFields ();
			StaticFields = new JniStaticFields ();
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public bool IsInterface { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		public class JniInstanceMethods
		{
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe sbyte InvokeVirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe char InvokeVirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe short InvokeVirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe sbyte InvokeAbstractSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe char InvokeAbstractCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe short InvokeAbstractInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe float InvokeAbstractSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public unsafe bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe sbyte InvokeNonvirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe char InvokeNonvirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe short InvokeNonvirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe long InvokeNonvirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe float InvokeNonvirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe double InvokeNonvirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return default;
			}

		}

		public class JniStaticMethods
		{
			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters)
			{
			}

			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe sbyte InvokeSByteMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe char InvokeCharMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe short InvokeInt16Method (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe float InvokeSingleMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe double InvokeDoubleMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return default;
			}

		}

		public class JniInstanceFields
		{
			public bool GetBooleanValue (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, bool value)
			{
			}

			public sbyte GetSByteValue (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, sbyte value)
			{
			}

			public char GetCharValue (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, char value)
			{
			}

			public short GetInt16Value (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, short value)
			{
			}

			public int GetInt32Value (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, int value)
			{
			}

			public long GetInt64Value (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, long value)
			{
			}

			public float GetSingleValue (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, float value)
			{
			}

			public double GetDoubleValue (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, double value)
			{
			}

			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self)
			{
				return default;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value)
			{
			}

			public void SetValue (string encodedMember, IJavaPeerable self, IJavaPeerable? value)
			{
			}

		}

		public class JniStaticFields
		{
			public bool GetBooleanValue (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, bool value)
			{
			}

			public sbyte GetSByteValue (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, sbyte value)
			{
			}

			public char GetCharValue (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, char value)
			{
			}

			public short GetInt16Value (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, short value)
			{
			}

			public int GetInt32Value (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, int value)
			{
			}

			public long GetInt64Value (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, long value)
			{
			}

			public float GetSingleValue (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, float value)
			{
			}

			public double GetDoubleValue (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, double value)
			{
			}

			public JniObjectReference GetObjectValue (string encodedMember)
			{
				return default;
			}

			public void SetValue (string encodedMember, JniObjectReference value)
			{
			}

			public void SetValue (string encodedMember, IJavaPeerable? value)
			{
			}

		}
	}
}
