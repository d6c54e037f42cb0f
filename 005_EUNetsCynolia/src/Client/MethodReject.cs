/*
 * Mirrors the integer reject codes of the Java MethodReject class as C# constants and exposes the
 * Java static lookup that turns a code into text. Each constant's Register attribute names the
 * Java field it matches; the values are fixed here, not read from Java at run time, so they must
 * agree with the Java side. The constants and GetMethodRejectString are protected, so they are
 * usable only from subclasses.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Client
{
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/MethodReject", DoNotGenerateAcw=true)]
	public partial class MethodReject : global::Java.Lang.Object
	{

		/// <summary>
		/// Being const, these values are compiled into any subclass that reads them, so changing
		/// one needs those callers rebuilt. The list is sorted by name, not value; 7100 to 7104
		/// (ProcessingPreviousCommand, UnableToProcess, AlreadyOpen, NotActive, TerminalBusyAdm)
		/// form one block spread through it.
		/// </summary>
		[global::Android.Runtime.Register ("ALREADY_OPEN")]
		protected const int AlreadyOpen = 7102;

		/// <summary>
		/// Arg is the base of the argument block; the ARG_ codes fill 7501 to 7516 without gaps.
		/// </summary>
		[global::Android.Runtime.Register ("ARG")]
		protected const int Arg = 7500;

		[global::Android.Runtime.Register ("ARG_INVALID_ADMIN_CODE")]
		protected const int ArgInvalidAdminCode = 7507;

		[global::Android.Runtime.Register ("ARG_INVALID_OPERID")]
		protected const int ArgInvalidOperid = 7506;

		[global::Android.Runtime.Register ("ARG_INVALID_TRACK_LENGTH")]
		protected const int ArgInvalidTrackLength = 7502;

		[global::Android.Runtime.Register ("ARG_JSON_BAD_FIELD_VALUE")]
		protected const int ArgJsonBadFieldValue = 7515;

		[global::Android.Runtime.Register ("ARG_ONLY_TRACK_2_SUPPORT")]
		protected const int ArgOnlyTrack2Support = 7501;

		[global::Android.Runtime.Register ("ARG_TLD_BAD_FIELD_VALUE")]
		protected const int ArgTldBadFieldValue = 7509;

		[global::Android.Runtime.Register ("ARG_TLD_COULD_NOT_BUILD")]
		protected const int ArgTldCouldNotBuild = 7510;

		[global::Android.Runtime.Register ("ARG_TLD_UNKNOWN_TYPE")]
		protected const int ArgTldUnknownType = 7508;

		[global::Android.Runtime.Register ("ARG_TRANSFER_AMOUNT_ART_DETAILS_TOO_LONG")]
		protected const int ArgTransferAmountArtDetailsTooLong = 7505;

		[global::Android.Runtime.Register ("ARG_TRANSFER_AMOUNT_AUTHCODE_NOT_ALPHA_NUMERIC")]
		protected const int ArgTransferAmountAuthcodeNotAlphaNumeric = 7514;

		[global::Android.Runtime.Register ("ARG_TRANSFER_AMOUNT_AUTHCODE_TOO_LONG")]
		protected const int ArgTransferAmountAuthcodeTooLong = 7513;

		[global::Android.Runtime.Register ("ARG_TRANSFER_AMOUNT_DATA_TOO_LONG")]
		protected const int ArgTransferAmountDataTooLong = 7504;

		[global::Android.Runtime.Register ("ARG_TRANSFER_AMOUNT_INVALID_TYPE")]
		protected const int ArgTransferAmountInvalidType = 7503;

		[global::Android.Runtime.Register ("ARG_TRANSFER_AMOUNT_OPTIONAL_DATA_TOO_LONG")]
		protected const int ArgTransferAmountOptionalDataTooLong = 7516;

		[global::Android.Runtime.Register ("ARG_TRANSFER_AMOUNT_PCC_NOT_ALPHA_NUMERIC")]
		protected const int ArgTransferAmountPccNotAlphaNumeric = 7512;

		[global::Android.Runtime.Register ("ARG_TRANSFER_AMOUNT_PCC_TOO_LONG")]
		protected const int ArgTransferAmountPccTooLong = 7511;

		[global::Android.Runtime.Register ("NOT_ACTIVE")]
		protected const int NotActive = 7103;

		/// <summary>
		/// NotSet is -1, the one negative value and outside every numbered block.
		/// </summary>
		[global::Android.Runtime.Register ("NOT_SET")]
		protected const int NotSet = -1;

		[global::Android.Runtime.Register ("PROCESSING_PREVIOUS_COMMAND")]
		protected const int ProcessingPreviousCommand = 7100;

		/// <summary>
		/// Properties is the base of the property block; the PROPERTY_ codes run from 7401 to 7437
		/// but skip 7419, 7427, 7430, 7433 and 7434, so a value inside that range does not imply a
		/// named code exists.
		/// </summary>
		[global::Android.Runtime.Register ("PROPERTIES")]
		protected const int Properties = 7400;

		[global::Android.Runtime.Register ("PROPERTY_ALWAYS_USE_TOTAL_AMOUNT_IN_EXTENDEDLM")]
		protected const int PropertyAlwaysUseTotalAmountInExtendedlm = 7428;

		[global::Android.Runtime.Register ("PROPERTY_AUTO_GET_CUSTOMER_INFO")]
		protected const int PropertyAutoGetCustomerInfo = 7415;

		[global::Android.Runtime.Register ("PROPERTY_BAUD_RATE")]
		protected const int PropertyBaudRate = 7406;

		[global::Android.Runtime.Register ("PROPERTY_COMMUNICATION_DRIVER")]
		protected const int PropertyCommunicationDriver = 7429;

		[global::Android.Runtime.Register ("PROPERTY_COM_PORT")]
		protected const int PropertyComPort = 7407;

		[global::Android.Runtime.Register ("PROPERTY_CUTTER_SUPPORT")]
		protected const int PropertyCutterSupport = 7410;

		[global::Android.Runtime.Register ("PROPERTY_DEVICE_STRING")]
		protected const int PropertyDeviceString = 7416;

		[global::Android.Runtime.Register ("PROPERTY_DISPLAY_ID")]
		protected const int PropertyDisplayId = 7421;

		[global::Android.Runtime.Register ("PROPERTY_DISPLAY_WIDTH")]
		protected const int PropertyDisplayWidth = 7412;

		[global::Android.Runtime.Register ("PROPERTY_DO_NOT_SPLIT_DISPLAY_TEXT")]
		protected const int PropertyDoNotSplitDisplayText = 7426;

		[global::Android.Runtime.Register ("PROPERTY_EXTENDED_LOCALMODE")]
		protected const int PropertyExtendedLocalmode = 7422;

		[global::Android.Runtime.Register ("PROPERTY_HOST_IP_ADDRESS")]
		protected const int PropertyHostIpAddress = 7403;

		[global::Android.Runtime.Register ("PROPERTY_HOST_PORT")]
		protected const int PropertyHostPort = 7408;

		[global::Android.Runtime.Register ("PROPERTY_INDICATE_EOT_TRANSACTION")]
		protected const int PropertyIndicateEotTransaction = 7409;

		[global::Android.Runtime.Register ("PROPERTY_SYBENO_PRODUCT_ID")]
		protected const int PropertySybenoProductId = 7418;

		[global::Android.Runtime.Register ("PROPERTY_SYBENO_VENDOR_ID")]
		protected const int PropertySybenoVendorId = 7417;

		[global::Android.Runtime.Register ("PROPERTY_LINK_CONTROL_TIMEOUT")]
		protected const int PropertyLinkControlTimeout = 7437;

		[global::Android.Runtime.Register ("PROPERTY_LOG_AUTO_DELETE_DAYS")]
		protected const int PropertyLogAutoDeleteDays = 7431;

		[global::Android.Runtime.Register ("PROPERTY_LOG_FILE_PATH")]
		protected const int PropertyLogFilePath = 7402;

		[global::Android.Runtime.Register ("PROPERTY_LOG_FILE_PREFIX")]
		protected const int PropertyLogFilePrefix = 7401;

		[global::Android.Runtime.Register ("PROPERTY_MSG_ROUTER_IP_ADDRESS")]
		protected const int PropertyMsgRouterIpAddress = 7423;

		[global::Android.Runtime.Register ("PROPERTY_MSG_ROUTER_ON")]
		protected const int PropertyMsgRouterOn = 7424;

		[global::Android.Runtime.Register ("PROPERTY_MSG_ROUTER_PORT")]
		protected const int PropertyMsgRouterPort = 7425;

		[global::Android.Runtime.Register ("PROPERTY_PIN_BY_PASS")]
		protected const int PropertyPinByPass = 7436;

		[global::Android.Runtime.Register ("PROPERTY_POWER_CYCLE_CHECK")]
		protected const int PropertyPowerCycleCheck = 7413;

		[global::Android.Runtime.Register ("PROPERTY_PREVENT_LOYALTY_FROM_PURCHASE")]
		protected const int PropertyPreventLoyaltyFromPurchase = 7435;

		[global::Android.Runtime.Register ("PROPERTY_PRINTER_WIDTH")]
		protected const int PropertyPrinterWidth = 7411;

		[global::Android.Runtime.Register ("PROPERTY_SOCKET_LISTENER_PORT")]
		protected const int PropertySocketListenerPort = 7432;

		[global::Android.Runtime.Register ("PROPERTY_TERMINAL_READY")]
		protected const int PropertyTerminalReady = 7420;

		[global::Android.Runtime.Register ("PROPERTY_TID_SUPERVISION")]
		protected const int PropertyTidSupervision = 7414;

		[global::Android.Runtime.Register ("PROPERTY_TRACE_LEVEL")]
		protected const int PropertyTraceLevel = 7405;

		[global::Android.Runtime.Register ("PROPERTY_VENDOR_INFO_EXTENDED")]
		protected const int PropertyVendorInfoExtended = 7404;

		[global::Android.Runtime.Register ("TERMINAL_BUSY_ADM")]
		protected const int TerminalBusyAdm = 7104;

		[global::Android.Runtime.Register ("UNABLE_TO_PROCESS")]
		protected const int UnableToProcess = 7101;

		/// <summary>
		/// Binds this type to the Java class name; both the constructor and the static
		/// GetMethodRejectString call resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/MethodReject", typeof (MethodReject));

		/// <summary>
		/// Hides the base class_ref so this level reports the MethodReject Java class handle.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this Java class and managed type so the base object can tell calls on this exact
		/// class from calls through a subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides who owns the passed reference.
		/// </summary>
		protected MethodReject (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe MethodReject ()
			: base ((global::System.IntPtr) 0, JniHandleOwnership.DoNotTransfer)
		{
			// Avoids building a second Java object when one was attached during base construction.
			if (Handle != IntPtr.Zero)
				return;

			// There are no constructor arguments, so null is passed for the argument array and
			// nothing needs freeing, hence no try/finally.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes over the local reference from creation.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Static Java call, so no instance is needed; the text for a code is whatever the Java
		/// method returns, converted to a C# string.
		/// </summary>
		[Register ("getMethodRejectString", "(I)Ljava/lang/String;", "")]
		protected unsafe static string? GetMethodRejectString (int methodRejectCode)
		{
			// The id joins method name and JNI signature: takes an int, returns a String.
			const string __id = "getMethodRejectString.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The code is passed as a plain JNI int, so no reference needs freeing afterwards.
			__args [0] = new JniArgumentValue (methodRejectCode);
			// TransferLocalRef lets GetString free the returned local reference after copying; a
			// null Java result comes back as null.
			return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
