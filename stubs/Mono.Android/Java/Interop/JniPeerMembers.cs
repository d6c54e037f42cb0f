// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	/// <summary>
	/// The members of one Java peer type. With no Java VM behind this stand-in, a JNI invocation
	/// reaches the type's or object's stand-in on the device (JavaObjects) where there is one, and
	/// otherwise returns the default of its type; a peer without one is created with a handle of
	/// its own and no Java object.
	/// </summary>
	public partial class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticFields = new JniStaticFields (this);
		}

		/// <summary>A call's answer: the stand-in's result as the JNI value, or the default.</summary>
		unsafe T Call<T> (IJavaPeerable? self, string encodedMember, JniArgumentValue* parameters)
		{
			return JavaObjects.TryCall (this, self, encodedMember, parameters, out var result) ? Value<T> (result) : default!;
		}

		static T Value<T> (object? result)
		{
			if (typeof (T) == typeof (JniObjectReference))
				return (T) (object) new JniObjectReference (JavaObjects.ToHandle (result));
			return result is T value ? value : result == null ? default! : (T) Convert.ChangeType (result, typeof (T));
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		public class JniInstanceMethods
		{
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			/// <summary>The stand-in's new object for a type it plays, else a handle of the peer's own.</summary>
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				return JavaObjects.TryCall (members, null, constructorSignature, parameters, out var created)
					? new JniObjectReference (JavaObjects.ToHandle (created))
					: new JniObjectReference (JavaObjects.NewHandle ());
			}

			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return members.Call<bool> (self, encodedMember, parameters);
			}

			public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return members.Call<int> (self, encodedMember, parameters);
			}

			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return members.Call<JniObjectReference> (self, encodedMember, parameters);
			}

			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				members.Call<object> (self, encodedMember, parameters);
			}

			public unsafe void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				members.Call<object> (self, encodedMember, parameters);
			}

			public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return members.Call<bool> (self, encodedMember, parameters);
			}

			public unsafe char InvokeVirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return members.Call<char> (self, encodedMember, parameters);
			}

			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return members.Call<int> (self, encodedMember, parameters);
			}

			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return members.Call<JniObjectReference> (self, encodedMember, parameters);
			}

			public unsafe sbyte InvokeVirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				return members.Call<sbyte> (self, encodedMember, parameters);
			}

			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				members.Call<object> (self, encodedMember, parameters);
			}
		}

		public class JniStaticMethods
		{
			readonly JniPeerMembers members;

			internal JniStaticMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return members.Call<bool> (null, encodedMember, parameters);
			}

			public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters)
			{
				return members.Call<int> (null, encodedMember, parameters);
			}

			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return members.Call<JniObjectReference> (null, encodedMember, parameters);
			}

			public unsafe sbyte InvokeSByteMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return members.Call<sbyte> (null, encodedMember, parameters);
			}

			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters)
			{
				members.Call<object> (null, encodedMember, parameters);
			}
		}

		public class JniInstanceFields
		{
			readonly JniPeerMembers members;

			internal JniInstanceFields (JniPeerMembers members)
			{
				this.members = members;
			}

			public bool GetBooleanValue (string encodedMember, IJavaPeerable self)
			{
				return JavaObjects.TryGetField (members, self, encodedMember, out var value) ? Value<bool> (value) : default!;
			}

			public int GetInt32Value (string encodedMember, IJavaPeerable self)
			{
				return JavaObjects.TryGetField (members, self, encodedMember, out var value) ? Value<int> (value) : default!;
			}

			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self)
			{
				return JavaObjects.TryGetField (members, self, encodedMember, out var value) ? Value<JniObjectReference> (value) : default!;
			}

			public void SetValue (string encodedMember, IJavaPeerable self, bool value)
			{
				JavaObjects.TrySetField (members, self, encodedMember, value);
			}

			public void SetValue (string encodedMember, IJavaPeerable self, int value)
			{
				JavaObjects.TrySetField (members, self, encodedMember, value);
			}

			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value)
			{
				JavaObjects.TrySetField (members, self, encodedMember, JavaObjects.FromHandle (value.Handle));
			}
		}

		public class JniStaticFields
		{
			readonly JniPeerMembers members;

			internal JniStaticFields (JniPeerMembers members)
			{
				this.members = members;
			}

			public JniObjectReference GetObjectValue (string encodedMember)
			{
				return JavaObjects.TryGetField (members, null, encodedMember, out var value) ? Value<JniObjectReference> (value) : default!;
			}
		}
	}
}
