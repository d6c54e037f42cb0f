/*
 * Holds the Java PosApi class's constants as C# consts: the charge intent action, extra keys for
 * the request, result keys for the reply, error codes, and limits for the auto-return timeout and
 * the note length. Because these are compile-time constants, their values are copied into every
 * assembly that uses them, so changing one here only reaches callers after they are rebuilt. Each
 * Register attribute ties a constant to the Java field name it mirrors. The class has no public
 * constructor, and instances only come from wrapping an existing Java handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Squareup.Sdk.Pos {

	/// <summary>
	/// DoNotGenerateAcw marks this as a wrapper over an existing Java class, so no Java counterpart
	/// is produced for it.
	/// </summary>
	[Register ("com/squareup/sdk/pos/PosApi", DoNotGenerateAcw=true)]
	public sealed class PosApi : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle, read through _members; static field initializers run before any
		/// static member is first used, so _members is set here even though it is declared further
		/// down.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Internal, so instances come only from the runtime wrapping an existing Java PosApi
		/// handle.
		/// </summary>
		internal PosApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Shared member table for the Java class, used by every override above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/PosApi", typeof (PosApi));

		/// <summary>
		///   <para>This constant is used if you don't want the SDK to automatically return to your activity.</para>
		/// </summary>
		// Metadata.xml XPath constant field reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='PosApi']/field[@name='AUTO_RETURN_NO_TIMEOUT']"
		[Register ("AUTO_RETURN_NO_TIMEOUT")]
		public const long AutoReturnNoTimeout = (long) 0L;
		/// <summary>
		/// Upper bound of the auto-return timeout in milliseconds, so 10000 is ten seconds. No code
		/// in this class checks a value against it.
		/// </summary>
		[Register ("AUTO_RETURN_TIMEOUT_MAX_MILLIS")]
		public const long AutoReturnTimeoutMaxMillis = (long) 10000L;
		/// <summary>
		/// Lower bound of 3200 ms, which leaves a span of 6800 ms up to the maximum. The no-timeout
		/// value of 0 lies outside that span, so it cannot be mistaken for a very short timeout.
		/// </summary>
		[Register ("AUTO_RETURN_TIMEOUT_MIN_MILLIS")]
		public const long AutoReturnTimeoutMinMillis = (long) 3200L;
		/// <summary>
		/// The error codes below are plain strings. Compare against these constants, because string
		/// comparison is exact and case-sensitive.
		/// </summary>
		[Register ("ERROR_CUSTOMER_MANAGEMENT_NOT_SUPPORTED")]
		public const string ErrorCustomerManagementNotSupported = (string) "com.squareup.pos.ERROR_CUSTOMER_MANAGEMENT_NOT_SUPPORTED";
		[Register ("ERROR_DISABLED")]
		public const string ErrorDisabled = (string) "com.squareup.pos.ERROR_DISABLED";
		[Register ("ERROR_GIFT_CARDS_NOT_SUPPORTED")]
		public const string ErrorGiftCardsNotSupported = (string) "com.squareup.pos.ERROR_GIFT_CARDS_NOT_SUPPORTED";
		[Register ("ERROR_ILLEGAL_LOCATION_ID")]
		public const string ErrorIllegalLocationId = (string) "com.squareup.pos.ERROR_ILLEGAL_LOCATION_ID";
		[Register ("ERROR_INSUFFICIENT_CARD_BALANCE")]
		public const string ErrorInsufficientCardBalance = (string) "com.squareup.pos.ERROR_INSUFFICIENT_CARD_BALANCE";
		[Register ("ERROR_INVALID_CUSTOMER_ID")]
		public const string ErrorInvalidCustomerId = (string) "com.squareup.pos.ERROR_INVALID_CUSTOMER_ID";
		[Register ("ERROR_INVALID_REQUEST")]
		public const string ErrorInvalidRequest = (string) "com.squareup.pos.ERROR_INVALID_REQUEST";
		[Register ("ERROR_NO_EMPLOYEE_LOGGED_IN")]
		public const string ErrorNoEmployeeLoggedIn = (string) "com.squareup.pos.ERROR_NO_EMPLOYEE_LOGGED_IN";
		[Register ("ERROR_NO_NETWORK")]
		public const string ErrorNoNetwork = (string) "com.squareup.pos.ERROR_NO_NETWORK";
		[Register ("ERROR_NO_RESULT")]
		public const string ErrorNoResult = (string) "com.squareup.pos.ERROR_NO_RESULT";
		[Register ("ERROR_TRANSACTION_ALREADY_IN_PROGRESS")]
		public const string ErrorTransactionAlreadyInProgress = (string) "com.squareup.pos.ERROR_TRANSACTION_ALREADY_IN_PROGRESS";
		[Register ("ERROR_TRANSACTION_CANCELED")]
		public const string ErrorTransactionCanceled = (string) "com.squareup.pos.ERROR_TRANSACTION_CANCELED";
		[Register ("ERROR_UNAUTHORIZED_CLIENT_ID")]
		public const string ErrorUnauthorizedClientId = (string) "com.squareup.pos.ERROR_UNAUTHORIZED_CLIENT_ID";
		[Register ("ERROR_UNEXPECTED")]
		public const string ErrorUnexpected = (string) "com.squareup.pos.ERROR_UNEXPECTED";
		/// <summary>
		/// Unlike its neighbours, this value has no ERROR_ segment after the prefix, so error
		/// strings cannot be built or matched by adding a prefix to a name.
		/// </summary>
		[Register ("ERROR_UNSUPPORTED_API_VERSION")]
		public const string ErrorUnsupportedApiVersion = (string) "com.squareup.pos.UNSUPPORTED_API_VERSION";
		[Register ("ERROR_USER_NOT_ACTIVATED")]
		public const string ErrorUserNotActivated = (string) "com.squareup.pos.ERROR_USER_NOT_ACTIVATED";
		[Register ("ERROR_USER_NOT_LOGGED_IN")]
		public const string ErrorUserNotLoggedIn = (string) "com.squareup.pos.ERROR_USER_NOT_LOGGED_IN";
		/// <summary>
		/// The extra keys below name entries in a charge Intent's extras; each constant holds the
		/// full key string, not just a suffix.
		/// </summary>
		[Register ("EXTRA_API_VERSION")]
		public const string ExtraApiVersion = (string) "com.squareup.pos.API_VERSION";
		/// <summary>
		/// Holds a millisecond value that should be read against the AutoReturn constants above.
		/// </summary>
		[Register ("EXTRA_AUTO_RETURN_TIMEOUT_MS")]
		public const string ExtraAutoReturnTimeoutMs = (string) "com.squareup.pos.AUTO_RETURN_TIMEOUT_MS";
		[Register ("EXTRA_CURRENCY_CODE")]
		public const string ExtraCurrencyCode = (string) "com.squareup.pos.CURRENCY_CODE";
		[Register ("EXTRA_CUSTOMER_ID")]
		public const string ExtraCustomerId = (string) "com.squareup.pos.CUSTOMER_ID";
		[Register ("EXTRA_LOCATION_ID")]
		public const string ExtraLocationId = (string) "com.squareup.pos.LOCATION_ID";
		[Register ("EXTRA_NOTE")]
		public const string ExtraNote = (string) "com.squareup.pos.NOTE";
		[Register ("EXTRA_POINT_OF_SALE_CLIENT_ID")]
		public const string ExtraPointOfSaleClientId = (string) "com.squareup.pos.CLIENT_ID";
		/// <summary>
		/// Has the same string as ResultRequestMetadata, so request metadata and result metadata
		/// use the same key.
		/// </summary>
		[Register ("EXTRA_REQUEST_METADATA")]
		public const string ExtraRequestMetadata = (string) "com.squareup.pos.REQUEST_METADATA";
		[Register ("EXTRA_SDK_VERSION")]
		public const string ExtraSdkVersion = (string) "com.squareup.pos.SDK_VERSION";
		[Register ("EXTRA_TENDER_CARD")]
		public const string ExtraTenderCard = (string) "com.squareup.pos.TENDER_CARD";
		[Register ("EXTRA_TENDER_CARD_ON_FILE")]
		public const string ExtraTenderCardOnFile = (string) "com.squareup.pos.TENDER_CARD_ON_FILE";
		[Register ("EXTRA_TENDER_CASH")]
		public const string ExtraTenderCash = (string) "com.squareup.pos.TENDER_CASH";
		[Register ("EXTRA_TENDER_OTHER")]
		public const string ExtraTenderOther = (string) "com.squareup.pos.TENDER_OTHER";
		[Register ("EXTRA_TENDER_TYPES")]
		public const string ExtraTenderTypes = (string) "com.squareup.pos.TENDER_TYPES";
		[Register ("EXTRA_TOTAL_AMOUNT")]
		public const string ExtraTotalAmount = (string) "com.squareup.pos.TOTAL_AMOUNT";
		/// <summary>
		/// Action string for the charge Intent; the extra keys above are read alongside it.
		/// </summary>
		[Register ("INTENT_ACTION_CHARGE")]
		public const string IntentActionCharge = (string) "com.squareup.pos.action.CHARGE";
		/// <summary>
		/// A maximum of 500 characters, declared as int while the timeout limits are long; nothing
		/// here shortens or rejects a longer note.
		/// </summary>
		[Register ("NOTE_MAX_LENGTH")]
		public const int NoteMaxLength = (int) 500;
		[Register ("RESULT_CLIENT_TRANSACTION_ID")]
		public const string ResultClientTransactionId = (string) "com.squareup.pos.CLIENT_TRANSACTION_ID";
		[Register ("RESULT_ERROR_CODE")]
		public const string ResultErrorCode = (string) "com.squareup.pos.ERROR_CODE";
		[Register ("RESULT_ERROR_DESCRIPTION")]
		public const string ResultErrorDescription = (string) "com.squareup.pos.ERROR_DESCRIPTION";
		/// <summary>
		/// Shares its value with ExtraRequestMetadata.
		/// </summary>
		[Register ("RESULT_REQUEST_METADATA")]
		public const string ResultRequestMetadata = (string) "com.squareup.pos.REQUEST_METADATA";
		[Register ("RESULT_SERVER_TRANSACTION_ID")]
		public const string ResultServerTransactionId = (string) "com.squareup.pos.SERVER_TRANSACTION_ID";
	}
}
