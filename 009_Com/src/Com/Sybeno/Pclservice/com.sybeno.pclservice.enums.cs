#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']"
	[global::Android.Runtime.Register ("com/sybeno/pclservice/Symbologies", DoNotGenerateAcw=true)]
	public sealed class Symbologies : global::Java.Lang.Enum {
		/// <summary>
		/// Per-type lookup cache shared by every member below. The Java class name it is given must
		/// be the same one the Register attribute above names, because every field and method
		/// lookup resolves against it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/sybeno/pclservice/Symbologies", typeof (Symbologies));

		/// <summary>
		/// Raw JNI handle of the Java class. `new` hides the base class's member of the same name,
		/// so code in this assembly gets this enum's class. The value is read through _members each
		/// time rather than kept in a separate field.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared cache to the Java.Lang.Object base, so base-class code works against
		/// this type's members. The attributes only hide the property from the debugger and editor
		/// completion and silence a trimming warning.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "It is expected that `JniPeerMembers` will preserve all Java members attached to the Java type used for binding.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle reported to the base class. Like ThresholdType below, it is read from
		/// _members, so the two always describe the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: the managed type recorded in _members, which is
		/// Symbologies itself as passed to its constructor above.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2073:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "It is expected that `JniPeerMembers` will preserve all Java members attached to the Java type used for binding.")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base whether this wrapper takes
		/// over that reference. The type is sealed and this constructor is internal, so code
		/// outside the assembly obtains instances only from the static properties and methods
		/// below.
		/// </summary>
		internal Symbologies (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_11']"
		[global::Android.Runtime.Register ("ICBarCode_11")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCode11 {
			// Every constant getter below follows this shape. It builds the id, reads the static
			// object field over JNI, and wraps the returned local reference. Nothing is cached in
			// a managed field, so each read costs a JNI round trip; a loop that uses one constant
			// repeatedly can hold it in a local variable.
			get {
				// The id is the Java field name, a dot, then the field's JNI type descriptor. The
				// part before the dot must keep the Java spelling ICBarCode_11, even though the C#
				// property name drops the underscore.
				const string __id = "ICBarCode_11.Lcom/sybeno/pclservice/Symbologies;";
				// Reads through StaticFields rather than InstanceFields because the constants are
				// static fields of the Java class, so no target object is passed. The result is a
				// JNI local reference to the constant.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands that local reference to GetObject, which releases it, so
				// no cleanup is needed here. The trailing ! only silences the nullable warning; it
				// does not check for a null result.
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_93']"
		[global::Android.Runtime.Register ("ICBarCode_93")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCode93 {
			get {
				// Renaming the C# property is harmless, but the text before the dot must stay the
				// exact Java field name. The id is a plain string constant, so a mismatch is not
				// caught at build time and shows up only when this getter runs.
				const string __id = "ICBarCode_93.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_AllSymbologies']"
		[global::Android.Runtime.Register ("ICBarCode_AllSymbologies")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeAllSymbologies {
			get {
				// Despite its name, this returns one enum constant like the others, not a
				// collection. To get every constant, use Values below.
				const string __id = "ICBarCode_AllSymbologies.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Aztec']"
		[global::Android.Runtime.Register ("ICBarCode_Aztec")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeAztec {
			get {
				const string __id = "ICBarCode_Aztec.Lcom/sybeno/pclservice/Symbologies;";
				// The descriptor after the dot starts with L and names the enum class, which marks
				// an object-typed field; that matches the GetObjectValue call, which reads object
				// fields rather than primitives.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_CodaBar']"
		[global::Android.Runtime.Register ("ICBarCode_CodaBar")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeCodaBar {
			get {
				const string __id = "ICBarCode_CodaBar.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_CodaBlockA']"
		[global::Android.Runtime.Register ("ICBarCode_CodaBlockA")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeCodaBlockA {
			get {
				const string __id = "ICBarCode_CodaBlockA.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_CodaBlockF']"
		[global::Android.Runtime.Register ("ICBarCode_CodaBlockF")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeCodaBlockF {
			get {
				const string __id = "ICBarCode_CodaBlockF.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Code128']"
		[global::Android.Runtime.Register ("ICBarCode_Code128")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeCode128 {
			get {
				// The same three steps as every other getter; only the id string changes from one
				// property to the next. Copying a getter for a new constant therefore means
				// changing the id and nothing else.
				const string __id = "ICBarCode_Code128.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Code39']"
		[global::Android.Runtime.Register ("ICBarCode_Code39")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeCode39 {
			get {
				const string __id = "ICBarCode_Code39.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Code39_ItalianCPI']"
		[global::Android.Runtime.Register ("ICBarCode_Code39_ItalianCPI")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeCode39ItalianCPI {
			get {
				// Here both underscores of the Java name ICBarCode_Code39_ItalianCPI disappear in
				// the C# name ICBarCodeCode39ItalianCPI. Any lookup by name, such as ValueOf
				// below, needs the underscored Java form.
				const string __id = "ICBarCode_Code39_ItalianCPI.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_DataMatrix']"
		[global::Android.Runtime.Register ("ICBarCode_DataMatrix")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeDataMatrix {
			get {
				const string __id = "ICBarCode_DataMatrix.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_EAN13']"
		[global::Android.Runtime.Register ("ICBarCode_EAN13")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeEAN13 {
			get {
				const string __id = "ICBarCode_EAN13.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_EAN13_2']"
		[global::Android.Runtime.Register ("ICBarCode_EAN13_2")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeEAN132 {
			get {
				// Worked example of the name mapping: Java field ICBarCode_EAN13_2 becomes C#
				// property ICBarCodeEAN132. ValueOf("ICBarCode_EAN13_2") therefore returns the
				// same constant as this property, while the C# spelling is not a Java constant
				// name shown here.
				const string __id = "ICBarCode_EAN13_2.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_EAN13_5']"
		[global::Android.Runtime.Register ("ICBarCode_EAN13_5")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeEAN135 {
			get {
				const string __id = "ICBarCode_EAN13_5.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_EAN8']"
		[global::Android.Runtime.Register ("ICBarCode_EAN8")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeEAN8 {
			get {
				const string __id = "ICBarCode_EAN8.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_EAN8_2']"
		[global::Android.Runtime.Register ("ICBarCode_EAN8_2")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeEAN82 {
			get {
				const string __id = "ICBarCode_EAN8_2.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_EAN8_5']"
		[global::Android.Runtime.Register ("ICBarCode_EAN8_5")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeEAN85 {
			get {
				const string __id = "ICBarCode_EAN8_5.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_GS1_128']"
		[global::Android.Runtime.Register ("ICBarCode_GS1_128")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeGS1128 {
			get {
				// The mapping cannot be reversed reliably. ICBarCode_GS1_128 becomes
				// ICBarCodeGS1128, so the digit groups run together and the split cannot be read
				// back from the C# name. Treat the id string as the authority for the Java name.
				const string __id = "ICBarCode_GS1_128.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_GS1_DataBarExpanded']"
		[global::Android.Runtime.Register ("ICBarCode_GS1_DataBarExpanded")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeGS1DataBarExpanded {
			get {
				const string __id = "ICBarCode_GS1_DataBarExpanded.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_GS1_DataBarLimited']"
		[global::Android.Runtime.Register ("ICBarCode_GS1_DataBarLimited")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeGS1DataBarLimited {
			get {
				const string __id = "ICBarCode_GS1_DataBarLimited.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_GS1_DataBarOmni']"
		[global::Android.Runtime.Register ("ICBarCode_GS1_DataBarOmni")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeGS1DataBarOmni {
			get {
				const string __id = "ICBarCode_GS1_DataBarOmni.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Interleaved2of5']"
		[global::Android.Runtime.Register ("ICBarCode_Interleaved2of5")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeInterleaved2of5 {
			get {
				const string __id = "ICBarCode_Interleaved2of5.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_ISBT128']"
		[global::Android.Runtime.Register ("ICBarCode_ISBT128")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeISBT128 {
			get {
				const string __id = "ICBarCode_ISBT128.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Matrix2of5']"
		[global::Android.Runtime.Register ("ICBarCode_Matrix2of5")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeMatrix2of5 {
			get {
				const string __id = "ICBarCode_Matrix2of5.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Maxicode']"
		[global::Android.Runtime.Register ("ICBarCode_Maxicode")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeMaxicode {
			get {
				const string __id = "ICBarCode_Maxicode.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_MaxIndex']"
		[global::Android.Runtime.Register ("ICBarCode_MaxIndex")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeMaxIndex {
			get {
				// Read like any other constant: this getter returns a Symbologies object, not a
				// number. To get an int from it call ToInt, and for the count the Java side
				// reports call SupportedSymbologiesCount.
				const string __id = "ICBarCode_MaxIndex.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_MicroPDF']"
		[global::Android.Runtime.Register ("ICBarCode_MicroPDF")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeMicroPDF {
			get {
				const string __id = "ICBarCode_MicroPDF.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_MSI']"
		[global::Android.Runtime.Register ("ICBarCode_MSI")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeMSI {
			get {
				const string __id = "ICBarCode_MSI.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_PDF417']"
		[global::Android.Runtime.Register ("ICBarCode_PDF417")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodePDF417 {
			get {
				const string __id = "ICBarCode_PDF417.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Plessey']"
		[global::Android.Runtime.Register ("ICBarCode_Plessey")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodePlessey {
			get {
				const string __id = "ICBarCode_Plessey.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_QRCode']"
		[global::Android.Runtime.Register ("ICBarCode_QRCode")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeQRCode {
			get {
				// Each call produces a fresh JNI local reference that GetObject takes over and
				// releases. Repeated calls in a long loop therefore do not pile up local
				// references.
				const string __id = "ICBarCode_QRCode.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Standard2of5']"
		[global::Android.Runtime.Register ("ICBarCode_Standard2of5")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeStandard2of5 {
			get {
				const string __id = "ICBarCode_Standard2of5.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Telepen']"
		[global::Android.Runtime.Register ("ICBarCode_Telepen")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeTelepen {
			get {
				const string __id = "ICBarCode_Telepen.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_Unknown']"
		[global::Android.Runtime.Register ("ICBarCode_Unknown")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeUnknown {
			get {
				// Only a static field read; nothing in this class falls back to this constant, and
				// ValueOf below does not return it for a name it cannot match.
				const string __id = "ICBarCode_Unknown.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_UPCA']"
		[global::Android.Runtime.Register ("ICBarCode_UPCA")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeUPCA {
			get {
				const string __id = "ICBarCode_UPCA.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_UPCA_2']"
		[global::Android.Runtime.Register ("ICBarCode_UPCA_2")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeUPCA2 {
			get {
				// The id strings are compile-time constants, so the C# compiler cannot tell
				// whether a field with this name exists in Java. Only running the getter shows
				// that.
				const string __id = "ICBarCode_UPCA_2.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_UPCA_5']"
		[global::Android.Runtime.Register ("ICBarCode_UPCA_5")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeUPCA5 {
			get {
				const string __id = "ICBarCode_UPCA_5.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_UPCE']"
		[global::Android.Runtime.Register ("ICBarCode_UPCE")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeUPCE {
			get {
				const string __id = "ICBarCode_UPCE.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_UPCE1']"
		[global::Android.Runtime.Register ("ICBarCode_UPCE1")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeUPCE1 {
			get {
				// Mind ICBarCode_UPCE1, with no underscore before the 1, next to ICBarCode_UPCE_2
				// below. Without underscores they become ICBarCodeUPCE1 and ICBarCodeUPCE2, which
				// look alike but read different Java fields.
				const string __id = "ICBarCode_UPCE1.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_UPCE_2']"
		[global::Android.Runtime.Register ("ICBarCode_UPCE_2")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeUPCE2 {
			get {
				const string __id = "ICBarCode_UPCE_2.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/field[@name='ICBarCode_UPCE_5']"
		[global::Android.Runtime.Register ("ICBarCode_UPCE_5")]
		public static global::Com.Sybeno.Pclservice.Symbologies ICBarCodeUPCE5 {
			get {
				// Last constant getter. A constant added on the Java side needs a new property of
				// this same shape, since nothing here discovers constants; Values below returns
				// whatever the Java enum holds at run time.
				const string __id = "ICBarCode_UPCE_5.Lcom/sybeno/pclservice/Symbologies;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/method[@name='supportedSymbologiesCount' and count(parameter)=0]"
		[global::Android.Runtime.Register ("supportedSymbologiesCount", "()I", "")]
		public static unsafe int SupportedSymbologiesCount ()
		{
			const string __id = "supportedSymbologiesCount.()I";
			// A static call with a null argument pointer because there are no parameters. The int
			// comes back by value, so there is no reference to release. The count is returned as
			// Java reports it and is not compared with the properties above or with
			// Values().Length.
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/method[@name='toInt' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toInt", "()I", "")]
		public unsafe int ToInt ()
		{
			// Instance-method id: no parameters and an int result, as in the static count method
			// above.
			const string __id = "toInt.()I";
			// The call is made with this as its target and dispatches on the Java object's runtime
			// class, so a constant that supplies its own toInt body gets that body. The int is
			// returned unchanged.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/sybeno/pclservice/Symbologies;", "")]
		public static unsafe global::Com.Sybeno.Pclservice.Symbologies ValueOf (string name)
		{
			// The id names valueOf taking one Java String and returning the enum type, per the
			// descriptor after the dot.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/sybeno/pclservice/Symbologies;";
			// Makes a Java string local reference from the managed name. It must be freed by hand,
			// which the finally block below does.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				// One JNI argument slot allocated on the stack, valid only for the duration of
				// this call; the stackalloc is why the method is marked unsafe.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
				// Java's enum valueOf matches the exact constant name. "ICBarCode_EAN13" finds a
				// constant, while the C# spelling "ICBarCodeEAN13" is not one of the Java names
				// shown. For an unmatched or null name Java throws, and that exception surfaces
				// from this call.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned local reference is handed to GetObject, which takes ownership of
				// it, the same pattern as the field getters.
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.Symbologies> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Runs both on success and when Java throws, so the name string's local reference
				// is released even if the name is rejected.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='Symbologies']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/sybeno/pclservice/Symbologies;", "")]
		public static unsafe global::Com.Sybeno.Pclservice.Symbologies[] Values ()
		{
			// values takes no arguments and returns an array of the enum type, per the descriptor
			// after the dot.
			const string __id = "values.()[Lcom/sybeno/pclservice/Symbologies;";
			// Java's enum values() returns a new array of all constants in declaration order on
			// every call, so calling it in a loop allocates each time.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray turns the Java array into a managed array of the type given as the last
			// argument, and TransferLocalRef releases the array's local reference. The cast is
			// needed because GetArray returns an untyped Array.
			return (global::Com.Sybeno.Pclservice.Symbologies[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sybeno.Pclservice.Symbologies));
		}

	}
}
