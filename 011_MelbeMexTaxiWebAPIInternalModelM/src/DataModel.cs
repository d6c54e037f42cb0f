/*
 * Defines the numeric codes used between the taxi web API and the mobile app. There is a full
 * error-code set, a smaller response-header error set, and small status enums for registration,
 * holds, end-of-shift reports and verification. Error codes sit in numbered blocks: General from
 * 0, Registration from 1000, Session from 2000, Booking from 2500, driver management from 2600 and
 * receipts from 2700. Each member after a pinned value takes the previous number plus one. Some
 * members are second names for an existing value, so both names compare equal and either may come
 * back when the value is turned into text.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
	#region Mobile only

	/// <summary>
	/// Numbers inside a block are implicit, so inserting a member mid-block renumbers every later
	/// member of that block and changes any value already stored or compared as a number; append at
	/// a block's end instead.
	/// </summary>
	public enum ErrorCode
	{
		Success = 0,
		General_UnknownFailure = 1,
		General_InvalidPayload,
		General_OptionNotAvailable,
		General_UnspecifiedDeviceToken,
		General_UnknownDeviceToken,
		General_DisabledDevice,
		General_RequestTimedOut,
		General_CityNotDefinedForTheme = 7,
		General_FleetNotDefinedForTheme,
		General_InvalidSystemID,

		/// <summary>
		/// Registration codes run from 1000 to 1014; 1000 to 1011 match ResponseHeaderErrorCode,
		/// and the three NotRegistered codes (1012 to 1014) exist only here.
		/// </summary>
		Registration_NoSystemID = 1000,
		Registration_NoDeviceID,
		Registration_NoDeviceOS,
		Registration_NoDeviceType,
		Registration_NoPhoneNumber,
		Registration_NoAppVersion,
		Registration_NoTagName,
		Registration_NoAccessCode,
		Registration_NoThemeName,
		Registration_RegisteredButInactive,
		Registration_InvalidThemeName,
		Registration_InvalidAccesscode,
		Registration_NotRegisteredSMSVerificationSent,
		Registration_NotRegisteredEmailVerificationSent,
		Registration_NotRegisteredNoPhoneOrEmail,

		/// <summary>
		/// Device and session-input checks take 2000 to 2010.
		/// </summary>
		Session_DeviceTokenNotSpecified = 2000,
		Session_DriverNumberNotSpecified,
		Session_DriverPINNotSpecified,
		Session_CarNumberNotSpecified,
		Session_DeviceNotFound,
		Session_DeviceNotActive,
		Session_DeviceLoggedOn,
		Session_SerialNumberNotSpecified,
		Session_SessionKeysNotSpecified,
		Session_VehicleIDNotSpecified,
		Session_VehicleIDNotFound,

		/// <summary>
		/// Driver checks start at 2100: Session_DriverLoginFailed is 2107, the specific
		/// login-failure reasons run 2108 to 2130, and Session_DriverInhibited lands at 2131.
		/// </summary>
		Session_DriverNumberInvalid = 2100,
		Session_DriverNumberNotFound,
		Session_DriverNotFound,
		Session_DriverNotActive,
		Session_DriverNotAllowedAppLogin,
		Session_DriverInvalidFleet,
		Session_DriverLoggedOn,
		Session_DriverLoginFailed,
		Session_DriverLoginFailed_CompanyInitiatedExpiry,
		Session_DriverLoginFailed_CannotLogonForXMinutes,
		Session_DriverLoginFailed_ContactBaseForReason,
		Session_DriverLoginFailed_DefensiveDrivingExpired,
		Session_DriverLoginFailed_MaxWorkHoursExceeded,
		Session_DriverLoginFailed_DriverTaxiLicenseExpired,
		Session_DriverLoginFailed_DriverInhibited,
		Session_DriverLoginFailed_DriverLicenceExpired,
		Session_DriverLoginFailed_FingerPrintCheckExpired,
		Session_DriverLoginFailed_LeaseCheckExpired,
		Session_DriverLoginFailed_MedallionExpired,
		Session_DriverLoginFailed_MedicalCheckExpired,
		Session_DriverLoginFailed_OutsideOperatingHour,
		Session_DriverLoginFailed_PermitRegistrationExpired,
		Session_DriverLoginFailed_PoliceCheckExpired,
		Session_DriverLoginFailed_TaxiLicenseExpired,
		Session_DriverLoginFailed_TaxiRegistrationeExpired,
		Session_DriverLoginFailed_UnauthorisedVehicle,
		Session_DriverLoginFailed_USLicenseExpired,
		Session_DriverLoginFailed_VehicleInhibited,
		Session_DriverLoginFailed_VehicleInsuranceExpired,
		Session_DriverLoginFailed_WrongFleet,
		Session_DriverLoginFailed_WrongPinNumber,
		Session_DriverInhibited,

		/// <summary>
		/// This block starts at 2201, so 2200 has no name in this enum.
		/// </summary>
		Session_CarNumberNotFound = 2201,
		Session_VehicleNotFound,
		Session_VehicleNotActive,
		Session_VehicleNotAllowedAppLogin,
		Session_VehicleInvalidFleet,
		Session_VehicleLoggedOn,

		Session_SessionTokenNotSpecified = 2300,
		Session_SessionTokenMismatch,
		Session_SessionTokenNotFound,
		/// <summary>
		/// Takes 2303 and exists only in this enum.
		/// </summary>
		Session_SessionForcedLogoff,

		Session_CannotGoOnHoldAtThisTime = 2400,

		Booking_AlreadyAssigned = 2500,
		Booking_NotAvailable,
		Booking_NotSuitable,
		Booking_NotAssigned,
		Booking_PromotionCode_Invalid,
		Booking_PromotionCode_Invalid_RequiresEmail,
		/// <summary>
		/// Pinned to 2606, inside the driver-management range; that block currently ends at 2604,
		/// so two more members appended there would reach 2606 and share this value.
		/// </summary>
		Booking_InvalidBookingID = 2606,

		DriverManagement_DriverDoesNotExist = 2600,
		DriverManagement_PINResetRetryLimitExceeded,
		DriverManagement_NoContactDetails,
		DriverManagement_IncorrectPIN,
		DriverManagement_TooManyPINDigits,

		/// <summary>
		/// Receipt codes take 2700 to 2702 and have no counterpart in ResponseHeaderErrorCode.
		/// </summary>
		Receipt_FailedToUpload = 2700,
		Receipt_FailureSendingToReceiptServiceAPI,
		Receipt_FailedToSend,

		// The names the app's code uses for the same codes.
		NoError = Success,
		/// <summary>
		/// These equal 2504 and 2505; because the numbers are shared, ToString may return either
		/// name, so compare values rather than names.
		/// </summary>
		InvalidDiscountOrPromotionCode = Booking_PromotionCode_Invalid,
		PromotionRequiresUserEmail = Booking_PromotionCode_Invalid_RequiresEmail,
	}

	#endregion

	#region API 2.0

	//--- ResponseHeaderErrorCode
	public enum ResponseHeaderErrorCode
	{
		/// <summary>
		/// Every member whose name also appears in ErrorCode has the same number there, so casting
		/// between the two enums keeps the meaning. ErrorCode values with no member here, such as
		/// 9, 1012 to 1014, 2131, 2303, 2606 and 2700 to 2702, become unnamed values after the
		/// cast.
		/// </summary>
		Success = 0,
		General_UnknownFailure = 1,
		General_InvalidPayload,
		General_OptionNotAvailable,
		General_UnspecifiedDeviceToken,
		General_UnknownDeviceToken,
		General_DisabledDevice,
		General_RequestTimedOut,
		General_CityNotDefinedForTheme = 7,
		General_FleetNotDefinedForTheme,

		Registration_NoSystemID = 1000,
		Registration_NoDeviceID,
		Registration_NoDeviceOS,
		Registration_NoDeviceType,
		Registration_NoPhoneNumber,
		Registration_NoAppVersion,
		Registration_NoTagName,
		Registration_NoAccessCode,
		Registration_NoThemeName,
		Registration_RegisteredButInactive,
		Registration_InvalidThemeName,
		Registration_InvalidAccesscode,

		Session_DeviceTokenNotSpecified = 2000,
		Session_DriverNumberNotSpecified,
		Session_DriverPINNotSpecified,
		Session_CarNumberNotSpecified,
		Session_DeviceNotFound,
		Session_DeviceNotActive,
		Session_DeviceLoggedOn,
		Session_SerialNumberNotSpecified,
		Session_SessionKeysNotSpecified,
		Session_VehicleIDNotSpecified,
		Session_VehicleIDNotFound,

		Session_DriverNumberInvalid = 2100,
		Session_DriverNumberNotFound,
		Session_DriverNotFound,
		Session_DriverNotActive,
		Session_DriverNotAllowedAppLogin,
		Session_DriverInvalidFleet,
		Session_DriverLoggedOn,
		Session_DriverLoginFailed,
		Session_DriverLoginFailed_CompanyInitiatedExpiry,
		Session_DriverLoginFailed_CannotLogonForXMinutes,
		Session_DriverLoginFailed_ContactBaseForReason,
		Session_DriverLoginFailed_DefensiveDrivingExpired,
		Session_DriverLoginFailed_MaxWorkHoursExceeded,
		Session_DriverLoginFailed_DriverTaxiLicenseExpired,
		Session_DriverLoginFailed_DriverInhibited,
		Session_DriverLoginFailed_DriverLicenceExpired,
		Session_DriverLoginFailed_FingerPrintCheckExpired,
		Session_DriverLoginFailed_LeaseCheckExpired,
		Session_DriverLoginFailed_MedallionExpired,
		Session_DriverLoginFailed_MedicalCheckExpired,
		Session_DriverLoginFailed_OutsideOperatingHour,
		Session_DriverLoginFailed_PermitRegistrationExpired,
		Session_DriverLoginFailed_PoliceCheckExpired,
		Session_DriverLoginFailed_TaxiLicenseExpired,
		Session_DriverLoginFailed_TaxiRegistrationeExpired,
		Session_DriverLoginFailed_UnauthorisedVehicle,
		Session_DriverLoginFailed_USLicenseExpired,
		Session_DriverLoginFailed_VehicleInhibited,
		Session_DriverLoginFailed_VehicleInsuranceExpired,
		Session_DriverLoginFailed_WrongFleet,
		Session_DriverLoginFailed_WrongPinNumber,

		Session_CarNumberNotFound = 2201,
		Session_VehicleNotFound,
		Session_VehicleNotActive,
		Session_VehicleNotAllowedAppLogin,
		Session_VehicleInvalidFleet,
		Session_VehicleLoggedOn,

		Session_SessionTokenNotSpecified = 2300,
		Session_SessionTokenMismatch,
		Session_SessionTokenNotFound,

		Session_CannotGoOnHoldAtThisTime = 2400,

		Booking_AlreadyAssigned = 2500,
		Booking_NotAvailable,
		Booking_NotSuitable,
		Booking_NotAssigned,
		Booking_PromotionCode_Invalid,
		Booking_PromotionCode_Invalid_RequiresEmail,

		DriverManagement_DriverDoesNotExist = 2600,
		DriverManagement_PINResetRetryLimitExceeded,
		DriverManagement_NoContactDetails,
		DriverManagement_IncorrectPIN,
		DriverManagement_TooManyPINDigits,
	}

	#endregion

	#region Payloads
	
	//--- RegistrationResponse
	public enum RegistrationResponse
	{
		/// <summary>
		/// Zero is None, so a field of this type that is never set reads as None.
		/// </summary>
		None = 0,
		SMSSent = 1,
		EmailSent = 2, 
		NoPhoneOrEmail = 3
	}

	//--- HoldType
	public enum HoldType
	{
		/// <summary>
		/// Restrictive is 0 and so is the default for an unset HoldType.
		/// </summary>
		Restrictive = 0,
		Unrestrictive = 1,
	}

	//--- LogonEndOfShiftReportType
	public enum LogonEndOfShiftReportType
	{
		/// <summary>
		/// None is 0, so an unset report type requests no report.
		/// </summary>
		None = 0,
		Summary = 1,
		Detailed = 2,
	}
	/// <summary>
	/// Results run from 0 to 4 without gaps; AlreadyVerified has no second name.
	/// </summary>
	public enum ResendVerificationCodeResult
	{
		VerificationEmailSent = 0,
		VerificationSMSSent = 1,
		NoPhoneOrEmailToResend = 2,
		DeviceNotCreated = 3,
		AlreadyVerified = 4,

		// The names the app's code uses for the same results.
		Success = VerificationEmailSent,
		/// <summary>
		/// Each second name shares its number with the member listed in the same position above:
		/// Failure is 1 like VerificationSMSSent, and Error is 3 like DeviceNotCreated. A test for
		/// Failure therefore also matches an SMS-sent result.
		/// </summary>
		Failure = VerificationSMSSent,
		NoContactDetails = NoPhoneOrEmailToResend,
		Error = DeviceNotCreated
	}

	public enum VerificationMethod
	{
		/// <summary>
		/// Any is 0, the value of a VerificationMethod that is never set.
		/// </summary>
		Any =0,
		SMS =1,
		Email =2,
		/// <summary>
		/// Sms is a second name for 1, so Sms == SMS, and Enum.Parse accepts either spelling.
		/// </summary>
		Sms = SMS
	}

	#endregion
}
