/*
 * Exposes a sealed managed wrapper for a registered Java class whose real content is a flat table
 * of integer constants: a vendor value followed by the product values placed after it, for three
 * vendors in turn. The constants are C# const fields, so callers get them inlined at compile time
 * and reading them never touches the Java side; the Register attribute on each only keeps the Java
 * field name attached. The one static field, _members, holds the JNI description of the Java
 * class, and every property and the public constructor read it. Only the constructor creates a
 * Java object, starting and finishing the creation through _members with one signature.
 */
using System;
using Android.Runtime;

namespace Com.Sybeno.Pclutilities {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclutilities']/class[@name='SybenoUsbId']"
	[global::Android.Runtime.Register ("com/sybeno/pclutilities/SybenoUsbId", DoNotGenerateAcw=true)]
	public sealed class SybenoUsbId : global::Java.Lang.Object {
		/// <summary>
		/// Resolves the JNI class handle through the shared _members, giving the same handle
		/// ThresholdClass returns.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the binding runtime this type's own member table rather than the one inherited
		/// from Java.Lang.Object, so lookups resolve against the registered Java class name.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object machinery which Java class and
		/// managed type mark this binding's level in the hierarchy.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer decides whether
		/// this wrapper takes ownership of javaReference or leaves it to the caller.
		/// </summary>
		internal SybenoUsbId (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Product IDs below are only meaningful together with a vendor ID: the same number recurs
		/// across vendors, for example 136 is both SYBENOOPEN1xxx and SagemElc930, and 129 is
		/// both SybenoLane5000 and SagemCad30vr. Match on the vendor first, then the product.
		/// </summary>
		[global::Android.Runtime.Register ("VENDOR_SYBENO")]
		public const int VendorSybeno = 2816;
		/// <summary>
		/// Managed names follow the Java names in Pascal case, except where the Java name ends in a
		/// lowercase xxx, which keeps its capitals with the underscores dropped.
		/// </summary>
		[global::Android.Runtime.Register ("SYBENO_AXIUMD7")]
		public const int SybenoAxiumd7 = 134;
		[global::Android.Runtime.Register ("SYBENO_AXIUMM7A")]
		public const int SybenoAxiumm7a = 137;
		[global::Android.Runtime.Register ("SYBENO_DESK1200")]
		public const int SybenoDesk1200 = 149;
		[global::Android.Runtime.Register ("SYBENO_DESK1500")]
		public const int SybenoDesk1500 = 135;
		[global::Android.Runtime.Register ("SYBENO_DESK1700")]
		public const int SybenoDesk1700 = 176;
		[global::Android.Runtime.Register ("SYBENO_DESK2600")]
		public const int SybenoDesk2600 = 163;
		/// <summary>
		/// SybenoDesk3200 and SYBENOISC4xx both hold 99, so a switch over Sybeno product IDs
		/// cannot list both as separate cases, and a reverse lookup from 99 gives no single name.
		/// </summary>
		[global::Android.Runtime.Register ("SYBENO_DESK3200")]
		public const int SybenoDesk3200 = 99;
		/// <summary>
		/// Example of that naming rule: the Java field SYBENO_DESK3xxx becomes SYBENODESK3xxx, so
		/// searches by managed name must use this spelling.
		/// </summary>
		[global::Android.Runtime.Register ("SYBENO_DESK3xxx")]
		public const int SYBENODESK3xxx = 84;
		[global::Android.Runtime.Register ("SYBENO_DESK5000")]
		public const int SybenoDesk5000 = 128;
		[global::Android.Runtime.Register ("SYBENO_E532")]
		public const int SybenoE532 = 103;
		[global::Android.Runtime.Register ("SYBENO_ICT")]
		public const int SybenoIct = 102;
		[global::Android.Runtime.Register ("SYBENO_IPH")]
		public const int SybenoIph = 105;
		[global::Android.Runtime.Register ("SYBENO_IPP")]
		public const int SybenoIpp = 96;
		[global::Android.Runtime.Register ("SYBENO_IPP2xx")]
		public const int SYBENOIPP2xx = 81;
		[global::Android.Runtime.Register ("SYBENO_IPP3xx")]
		public const int SYBENOIPP3xx = 88;
		[global::Android.Runtime.Register ("SYBENO_IRS1")]
		public const int SybenoIrs1 = 106;
		[global::Android.Runtime.Register ("SYBENO_IRS2")]
		public const int SybenoIrs2 = 107;
		[global::Android.Runtime.Register ("SYBENO_IRS3")]
		public const int SybenoIrs3 = 108;
		[global::Android.Runtime.Register ("SYBENO_ISC")]
		public const int SybenoIsc = 97;
		/// <summary>
		/// SybenoIsc, SYBENOISC2xx and SYBENOISC4xx hold 97, 98 and 99, so a range test over 97 to
		/// 99 would also catch SybenoDesk3200.
		/// </summary>
		[global::Android.Runtime.Register ("SYBENO_ISC2xx")]
		public const int SYBENOISC2xx = 98;
		[global::Android.Runtime.Register ("SYBENO_ISC4xx")]
		public const int SYBENOISC4xx = 99;
		[global::Android.Runtime.Register ("SYBENO_IST")]
		public const int SybenoIst = 87;
		[global::Android.Runtime.Register ("SYBENO_IUC150B")]
		public const int SybenoIuc150b = 125;
		[global::Android.Runtime.Register ("SYBENO_IUNUCI")]
		public const int SybenoIunuci = 80;
		[global::Android.Runtime.Register ("SYBENO_IUR250")]
		public const int SybenoIur250 = 111;
		[global::Android.Runtime.Register ("SYBENO_IUR255")]
		public const int SybenoIur255 = 124;
		[global::Android.Runtime.Register ("SYBENO_IWL")]
		public const int SybenoIwl = 100;
		[global::Android.Runtime.Register ("SYBENO_LANE3600")]
		public const int SybenoLane3600 = 162;
		[global::Android.Runtime.Register ("SYBENO_LANE3xxx")]
		public const int SYBENOLANE3xxx = 132;
		[global::Android.Runtime.Register ("SYBENO_LANE5000")]
		public const int SybenoLane5000 = 129;
		[global::Android.Runtime.Register ("SYBENO_LANE7xxx")]
		public const int SYBENOLANE7xxx = 86;
		[global::Android.Runtime.Register ("SYBENO_LANE8xxx")]
		public const int SYBENOLANE8xxx = 130;
		[global::Android.Runtime.Register ("SYBENO_LINK2600")]
		public const int SybenoLink2600 = 164;
		[global::Android.Runtime.Register ("SYBENO_LINK2xxx")]
		public const int SYBENOLINK2xxx = 131;
		[global::Android.Runtime.Register ("SYBENO_MOVE2500")]
		public const int SybenoMove2500 = 85;
		[global::Android.Runtime.Register ("SYBENO_MOVE3500")]
		public const int SybenoMove3500 = 83;
		[global::Android.Runtime.Register ("SYBENO_MOVE5000")]
		public const int SybenoMove5000 = 82;
		/// <summary>
		/// The F variant is not a flag on SybenoMove5000: it has its own number, 133 against 82, so
		/// a check for one does not match the other.
		/// </summary>
		[global::Android.Runtime.Register ("SYBENO_MOVE5000F")]
		public const int SybenoMove5000f = 133;
		[global::Android.Runtime.Register ("SYBENO_OPEN1xxx")]
		public const int SYBENOOPEN1xxx = 136;
		[global::Android.Runtime.Register ("SYBENO_SELF7000")]
		public const int SybenoSelf7000 = 153;
		[global::Android.Runtime.Register ("SYBENO_SELF8000")]
		public const int SybenoSelf8000 = 152;
		[global::Android.Runtime.Register ("SYBENO_SELFXXXX")]
		public const int SybenoSelfxxxx = 150;
		/// <summary>
		/// Two separate vendor values sit here, VendorLandiBase with the one product placed right
		/// after it, then VendorLandi with the rest of the Landi products.
		/// </summary>
		[global::Android.Runtime.Register ("VENDOR_LANDI_BASE")]
		public const int VendorLandiBase = 6790;
		[global::Android.Runtime.Register ("LANDI_BASE_DX8000")]
		public const int LandiBaseDx8000 = 29987;
		[global::Android.Runtime.Register ("VENDOR_LANDI")]
		public const int VendorLandi = 9969;
		[global::Android.Runtime.Register ("LANDI_APOSA8_MASS_STORAGE")]
		public const int LandiAposa8MassStorage = 22246;
		/// <summary>
		/// Each APOSA8 mode has a _PROD twin with a different number, for example 22246 for mass
		/// storage and 22255 for its _PROD form, so a test must list both to accept either.
		/// </summary>
		[global::Android.Runtime.Register ("LANDI_APOSA8_MASS_STORAGE_PROD")]
		public const int LandiAposa8MassStorageProd = 22255;
		[global::Android.Runtime.Register ("LANDI_APOSA8_MTP")]
		public const int LandiAposa8Mtp = 22242;
		[global::Android.Runtime.Register ("LANDI_APOSA8_MTP_PROD")]
		public const int LandiAposa8MtpProd = 22253;
		[global::Android.Runtime.Register ("LANDI_APOSA8_PTP")]
		public const int LandiAposa8Ptp = 22244;
		[global::Android.Runtime.Register ("LANDI_APOSA8_PTP_PROD")]
		public const int LandiAposa8PtpProd = 22254;
		/// <summary>
		/// The DX8000 file-transfer IDs also split by chip name as well as by _PROD: 22465, 22476,
		/// 22481 and 22492 are four distinct values for one function.
		/// </summary>
		[global::Android.Runtime.Register ("LANDI_DX8000_FILE_TRANSFER_QUALCOMM")]
		public const int LandiDx8000FileTransferQualcomm = 22465;
		[global::Android.Runtime.Register ("LANDI_DX8000_FILE_TRANSFER_QUALCOMM_PROD")]
		public const int LandiDx8000FileTransferQualcommProd = 22476;
		[global::Android.Runtime.Register ("LANDI_DX8000_FILE_TRANSFER_UNISOC")]
		public const int LandiDx8000FileTransferUnisoc = 22481;
		[global::Android.Runtime.Register ("LANDI_DX8000_FILE_TRANSFER_UNISOC_PROD")]
		public const int LandiDx8000FileTransferUnisocProd = 22492;
		[global::Android.Runtime.Register ("LANDI_DX8000_PTP_QUALCOMM")]
		public const int LandiDx8000PtpQualcomm = 22467;
		[global::Android.Runtime.Register ("LANDI_DX8000_PTP_QUALCOMM_PROD")]
		public const int LandiDx8000PtpQualcommProd = 22477;
		[global::Android.Runtime.Register ("LANDI_DX8000_PTP_UNISOC")]
		public const int LandiDx8000PtpUnisoc = 22483;
		[global::Android.Runtime.Register ("LANDI_DX8000_PTP_UNISOC_PROD")]
		public const int LandiDx8000PtpUnisocProd = 22493;
		/// <summary>
		/// Unlike the other DX8000 pairs, the plain Qualcomm and Unisoc values sit next to their
		/// _PROD forms: 22468 and 22469, 22484 and 22485.
		/// </summary>
		[global::Android.Runtime.Register ("LANDI_DX8000_QUALCOMM")]
		public const int LandiDx8000Qualcomm = 22468;
		[global::Android.Runtime.Register ("LANDI_DX8000_QUALCOMM_PROD")]
		public const int LandiDx8000QualcommProd = 22469;
		[global::Android.Runtime.Register ("LANDI_DX8000_UNISOC")]
		public const int LandiDx8000Unisoc = 22484;
		[global::Android.Runtime.Register ("LANDI_DX8000_UNISOC_PROD")]
		public const int LandiDx8000UnisocProd = 22485;
		/// <summary>
		/// The seventeen RX7000 constants use every value from 24672 to 24688 exactly once, one per
		/// combination of USB functions, so none of them collide with each other.
		/// </summary>
		[global::Android.Runtime.Register ("LANDI_RX7000_ACM0_ADB")]
		public const int LandiRx7000Acm0Adb = 24676;
		[global::Android.Runtime.Register ("LANDI_RX7000_ACM0_EPAY_DL")]
		public const int LandiRx7000Acm0EpayDl = 24677;
		[global::Android.Runtime.Register ("LANDI_RX7000_ADB")]
		public const int LandiRx7000Adb = 24688;
		[global::Android.Runtime.Register ("LANDI_RX7000_EPAY_DL")]
		public const int LandiRx7000EpayDl = 24687;
		[global::Android.Runtime.Register ("LANDI_RX7000_MASS_STORAGE")]
		public const int LandiRx7000MassStorage = 24678;
		[global::Android.Runtime.Register ("LANDI_RX7000_MASS_STORAGE_ADB")]
		public const int LandiRx7000MassStorageAdb = 24679;
		[global::Android.Runtime.Register ("LANDI_RX7000_MASS_STORAGE_EPAY_DL")]
		public const int LandiRx7000MassStorageEpayDl = 24686;
		[global::Android.Runtime.Register ("LANDI_RX7000_MTP")]
		public const int LandiRx7000Mtp = 24672;
		[global::Android.Runtime.Register ("LANDI_RX7000_MTP_ADB")]
		public const int LandiRx7000MtpAdb = 24673;
		[global::Android.Runtime.Register ("LANDI_RX7000_MTP_EPAY_DL")]
		public const int LandiRx7000MtpEpayDl = 24684;
		/// <summary>
		/// MTP with HID, 24681, is the only RX7000 combination that names HID, and it has no ADB or
		/// EPAY_DL form listed.
		/// </summary>
		[global::Android.Runtime.Register ("LANDI_RX7000_MTP_HID")]
		public const int LandiRx7000MtpHid = 24681;
		[global::Android.Runtime.Register ("LANDI_RX7000_PTP")]
		public const int LandiRx7000Ptp = 24674;
		[global::Android.Runtime.Register ("LANDI_RX7000_PTP_ADB")]
		public const int LandiRx7000PtpAdb = 24675;
		[global::Android.Runtime.Register ("LANDI_RX7000_PTP_EPAY_DL")]
		public const int LandiRx7000PtpEpayDl = 24685;
		[global::Android.Runtime.Register ("LANDI_RX7000_RNDIS0")]
		public const int LandiRx7000Rndis0 = 24682;
		[global::Android.Runtime.Register ("LANDI_RX7000_RNDIS0_ADB")]
		public const int LandiRx7000Rndis0Adb = 24683;
		[global::Android.Runtime.Register ("LANDI_RX7000_RNDIS0_EPAY_DL")]
		public const int LandiRx7000Rndis0EpayDl = 24680;
		/// <summary>
		/// Sagem product IDs are small numbers like Sybeno's, and the two lowest here, 40 and 41,
		/// are below every Sybeno product value.
		/// </summary>
		[global::Android.Runtime.Register ("VENDOR_SAGEM")]
		public const int VendorSagem = 1947;
		[global::Android.Runtime.Register ("SAGEM_CAD30UPP")]
		public const int SagemCad30upp = 140;
		[global::Android.Runtime.Register ("SAGEM_CAD30USR")]
		public const int SagemCad30usr = 156;
		[global::Android.Runtime.Register ("SAGEM_CAD30VR")]
		public const int SagemCad30vr = 129;
		[global::Android.Runtime.Register ("SAGEM_CAD30VT")]
		public const int SagemCad30vt = 144;
		[global::Android.Runtime.Register ("SAGEM_ELC930")]
		public const int SagemElc930 = 136;
		[global::Android.Runtime.Register ("SAGEM_P30")]
		public const int SagemP30 = 109;
		[global::Android.Runtime.Register ("SAGEM_PP30S")]
		public const int SagemPp30s = 141;
		[global::Android.Runtime.Register ("SAGEM_PPR30")]
		public const int SagemPpr30 = 41;
		[global::Android.Runtime.Register ("SAGEM_TELIUM")]
		public const int SagemTelium = 40;
		[global::Android.Runtime.Register ("SAGEM_TELIUM_PASS")]
		public const int SagemTeliumPass = 110;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sybeno.pclutilities']/class[@name='SybenoUsbId']/constructor[@name='SybenoUsbId' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SybenoUsbId () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already bound, for example when the runtime
			// activated this object from Java, so returning here avoids creating a second Java
			// object.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// The JNI signature for a constructor with no arguments; the same string must go to
			// both the start and the finish call so they refer to one Java constructor.
			const string __id = "()V";
				// Passing the runtime type lets a managed subclass get its own Java peer instead
				// of a plain SybenoUsbId.
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The new reference arrives as a local reference, and TransferLocalRef makes this
			// object take it over, so it must not be released separately.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature and no arguments; it runs after
			// SetHandle so the managed wrapper is already bound to the Java object when creation
			// finishes.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Built once for the type from the JNI class name and the managed type, and read by every
		/// property and the constructor above, so the class name here must match the Register
		/// attribute on the class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclutilities/SybenoUsbId", typeof (SybenoUsbId));
	}
}
