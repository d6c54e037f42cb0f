/*
 * Runs a staged driver login screen. The user moves through registration number (assetless logon
 * only), then driver number, then PIN, and each is typed on an on-screen keypad that writes
 * straight into the private fields. The three Is...Selected flags mark the current stage.
 * LoginCommand moves forward a stage, or at the PIN stage starts the logon, while CancelCommand
 * steps back or leaves the page. A one-slot semaphore marks a logon in flight and greys the
 * buttons. Results arrive through the vehicle's LoginResponseReceived event, which is hooked in
 * Prepare and unhooked in ViewDestroy; ViewAppeared resets the fields and picks the starting
 * stage.
 */
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using System.Collections.Immutable;
using System.Text;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
	public class LoginViewModel : BasePageViewModel
	{
		private int _DriverNumber;
		private int _DriverPIN;
		private bool _IsVisible;

		/// <summary>
		/// The semaphore count drops to 0 only while DoLoginAsync holds it, so this is true exactly
		/// while a logon request is being awaited.
		/// </summary>
		private bool IsAwaitingLoginResponse => _LoginLock.CurrentCount == 0;

		public string DriverText => AppState.Language.Driver + "#";

		public string RegistrationText => AppState.Language.Car_Registration_Number;

		public IList<KeypadObject> NumericKeypadItems { get; private set; }

		public IList<KeypadObject> AlphaNumericKeypadItems { get; private set; }

		/// <summary>
		/// Any value of zero or below counts as "not entered" and shows as empty text.
		/// </summary>
		public String DriverNumberText
		{
			get
			{
				if (_DriverNumber <= 0)
					return "";

				return _DriverNumber.ToString();
			}
			set
			{
				// On a failed parse TryParse still writes 0 to the field, so non-numeric text
				// clears the driver number but raises no change notification.
				if (int.TryParse(value, out _DriverNumber))
				{
					RaiseAllPropertiesChanged();
				}
			}
		}

		public String DriverPINText
		{
			get
			{
				if (_DriverPIN <= 0)
					return "";
				
				return _DriverPIN.ToString();
			}
			set
			{
				// Same rule as the driver number: unparsable text sets the PIN to 0 silently.
				if (int.TryParse(value, out _DriverPIN))
				{
					RaiseAllPropertiesChanged();
				}
			}
		}

		private string _RegistrationNumber = "";
		private readonly SemaphoreSlim _LoginLock = new SemaphoreSlim(1, 1);
		public String RegistrationNumberText => _RegistrationNumber;

		/// <summary>
		/// The required field depends on the stage; when neither the registration nor the
		/// driver-number flag is set, the PIN stage is assumed.
		/// </summary>
		public bool IsLoginButtonEnabled
		{
			get
			{
				if (IsAwaitingLoginResponse)
					return false;

				if (IsRegistrationNumberSelected)
				{
					return !string.IsNullOrWhiteSpace(_RegistrationNumber);
				}
				else if (IsDriverNumberSelected)
				{
					return _DriverNumber > 0;
				}
				else
				{
					return _DriverPIN > 0;
				}
			}
		}

		public bool IsCancelButtonEnabled => !IsAwaitingLoginResponse;

		public bool IsForgotPINButtonEnabled => !IsAwaitingLoginResponse && _DriverNumber > 0; // Once driver has entered a driver number, they can then request a pin reset.
		public bool IsForgotPINButtonVisible => AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverPINChangeEnabled; // Handle scenarios where this is not enabled for the provider.

		/// <summary>
		/// The offline check comes before the PIN check, so the offline label shows even before any
		/// PIN digit is typed.
		/// </summary>
		public string LoginButtonText
		{
			get
			{
				if (IsAwaitingLoginResponse)
				{
					return AppState.Language.Attempting_Login;
				}
				else if (IsRegistrationNumberSelected)
				{
					if (string.IsNullOrWhiteSpace(_RegistrationNumber))
						return AppState.Language.Enter_Car_Registration_Number;
					return AppState.Language.Next;
				}
				else if (IsDriverNumberSelected)
				{
					if (_DriverNumber <= 0)
						return AppState.Language.Enter_Driver_Number;
					return AppState.Language.Next;
				}
				else if (AppState.CommsUdp.IsInOfflineMode && AppState.Vehicle.IsAssetlessLogonEnabled == false)
				{
					return AppState.Language.Log_In_Offline;
				}
				else if (_DriverPIN <= 0)
				{
					return AppState.Language.Enter_PIN;
				}
				else
				{
					return AppState.Language.Log_In;
				}
			}
		}

		public System.Drawing.Color LoginButtonTextColor
		{
			get
			{
				if (IsAwaitingLoginResponse)
				{
					return Color_MidGrey;
				}
				else if (AppState.CommsUdp.IsInOfflineMode && AppState.Vehicle.IsAssetlessLogonEnabled == false)
				{
					return Color_Black;
				}
				else
				{
					return Color_White;
				}
			}
		}

		/// <summary>
		/// The critical colour appears only once a PIN has been entered, i.e. when the driver is
		/// about to press a logon that would be refused.
		/// </summary>
		public System.Drawing.Color LoginButtonBackgroundColor
		{
			get
			{
				if (IsAwaitingLoginResponse)
				{
					return Color_DefaultButtonDisabled;
				}
				else if (_DriverPIN > 0 && IsDriverLogonProhibited)
				{
					return Color_AlertCritical;
				}
				else if (AppState.CommsUdp.IsInOfflineMode && AppState.Vehicle.IsAssetlessLogonEnabled == false)
				{
					return Color_AlertMinor;
				}
				else
				{
					return Color_Confirm;
				}
			}
		}

		/// <summary>
		/// Reads as Cancel at the driver-number stage, or at the registration stage in assetless
		/// mode; every other stage gets Previous.
		/// </summary>
		public string CancelButtonText => AppState.Vehicle.IsAssetlessLogonEnabled && IsRegistrationNumberSelected ? AppState.Language.Cancel : IsDriverNumberSelected ? AppState.Language.Cancel : AppState.Language.Previous;

		public string ForgotPINText => AppState.Language.ForgotPIN;

		/// <summary>
		/// Only the boolean result is used; the blocking device is discarded here and looked up
		/// again in DoLoginAsync.
		/// </summary>
		public bool IsDriverLogonProhibited => AppState.Devices.ProhibitDriverLogonUntilConnected(out _);

		public string LoginWithMeterText => AppState.Language.Login_With_Meter;

		public bool IsRegistrationNumberSelected { get; private set; }

		public bool IsDriverNumberSelected { get; private set; }

		public bool IsPINSelected { get; private set; }

		public bool IsDriverLogonUsed => !IsNoDriverLogonUsed;
		/// <summary>
		/// Manual logon is hidden when the configuration turns it off, unless the global admin flag
		/// is set.
		/// </summary>
		public bool IsNoDriverLogonUsed => AppState.ConfigModules.VehicleSettings.DriverLogonSettings.NoManualLogon && !GlobalState.IsAdmin;

		public bool IsNumericKeypadVisible => IsDriverNumberSelected || IsPINSelected;

		public bool IsAlphaNumericKeypadVisible => IsRegistrationNumberSelected;
		public bool IsAssetlessLogon => AppState.Vehicle.IsAssetlessLogonEnabled;

		/// <summary>
		/// Each read goes back to storage, and both ShowRecentRegistrationNumbers and
		/// RecentRegistrationNumbers read it again.
		/// </summary>
		public List<string> LastRegistrationNumbers => AppState.Storage.RetrieveLastCarRegistrationNumbers();
		public bool ShowRecentRegistrationNumbers => LastRegistrationNumbers.Count > 0;
		public ImmutableList<string> RecentRegistrationNumbers
		{
			get
			{
				// The code inserts a "..." dummy item at the beginning of the list
				// Because the PageList always display options from the bottom-up but we
				// want the option list to start and the top-down. To do this we need
				// an additional fake item sitting at the bottom of the list. 
				var list = new List<string> { "..." };
				// TakeLast keeps the final five entries: with seven stored numbers the list is
				// "..." followed by numbers three to seven.
				list.AddRange(LastRegistrationNumbers.TakeLast(5));
				return list.ToImmutableList();
			}
		}

		public string SelectedRegistrationNumber
		{
			// The getter always returns the placeholder, so the picker falls back to it after each
			// choice; choosing the placeholder itself is ignored by the setter.
			get => "...";
			set { if (value != "...") { _RegistrationNumber = value; RaiseAllPropertiesChanged(); } }
		}

		public LoginViewModel() : base()
		{
			// One integer keypad serves two fields: it reads and writes the driver number at that
			// stage and the PIN otherwise.
			NumericKeypadItems = KeypadObject.CreateIntegerKeypad(() => IsDriverNumberSelected ? _DriverNumber : _DriverPIN, (value) =>
			{
				if (IsDriverNumberSelected)
				{
					_DriverNumber = value;
				}
				else
				{
					_DriverPIN = value;
				}
				RaiseAllPropertiesChanged();
			});
			AlphaNumericKeypadItems = KeypadObject.CreateAlphaNumericKeypad(() => _RegistrationNumber, (value) =>
			{
				_RegistrationNumber = value;
				RaiseAllPropertiesChanged();
			});

			// Each select command sets exactly one stage flag and refreshes every binding so
			// keypads and button texts follow.
			SelectRegistrationNumberCommand = new MvvmCross.Commands.MvxCommand(() => 
			{ 
				IsRegistrationNumberSelected = true; 
				IsDriverNumberSelected = false; 
				IsPINSelected = false; 
				RaiseAllPropertiesChanged(); 
			});
			SelectDriverNumberCommand = new MvvmCross.Commands.MvxCommand(() => 
			{ 
				IsRegistrationNumberSelected = false; 
				IsDriverNumberSelected = true; 
				IsPINSelected = false; 
				RaiseAllPropertiesChanged(); 
			});
			SelectPINCommand = new MvvmCross.Commands.MvxCommand(() => 
			{ 
				IsRegistrationNumberSelected = false; 
				IsDriverNumberSelected = false; 
				IsPINSelected = true; 
				RaiseAllPropertiesChanged(); 
			});

			CancelCommand = new MvvmCross.Commands.MvxAsyncCommand(async () =>
			{
				// In assetless mode cancel walks back PIN → driver number → registration, and from
				// registration leaves the page.
				if (AppState.Vehicle.IsAssetlessLogonEnabled)
				{
					if (IsRegistrationNumberSelected)
					{
						// Clear reg number data and return user to radio selection
						AppState.Vehicle.ClearDeviceRegistrationData();
						await AppState.PageNav.NavigateAsync<DispatchSystemSelectionViewModel>(true);
					}
					else if (IsDriverNumberSelected)
					{
						// Back to Reg Number
						IsRegistrationNumberSelected = true;
						IsDriverNumberSelected = false;
						IsPINSelected = false;
						RaiseAllPropertiesChanged();
					}
					else
					{
						// Back to DriverNumber
						IsRegistrationNumberSelected = false;
						IsDriverNumberSelected = true;
						IsPINSelected = false;
						RaiseAllPropertiesChanged();
					}
				}
				else
				{
					if (IsDriverNumberSelected)
					{
						// When there is no page to go back to, the setup page is opened instead.
						if (!await AppState.PageNav.TryGoBackAsync())
						{
							await AppState.PageNav.NavigateAsync<SetupViewModel>(true);
						}
					}
					else
					{
						// Back to DriverNumber
						IsRegistrationNumberSelected = false;
						IsDriverNumberSelected = true;
						IsPINSelected = false;
						RaiseAllPropertiesChanged();
					}
				}
			});
			LoginCommand = new MvvmCross.Commands.MvxAsyncCommand(DoLoginAsync);
		}

		public override void Prepare()
		{
			base.Prepare();

			// Subscribed here and removed in ViewDestroy, so responses are only handled while this
			// view exists.
			AppState.Vehicle.LoginResponseReceived += Vehicle_LoginResponseReceived;
		}

		public override void ViewAppeared()
		{
			base.ViewAppeared();

			_IsVisible = true;

			if (AppState.Vehicle.IsLoggedOn == true)
			{
				// Already logged on, so leave straight away; the navigation task is not awaited.
				AppState.PageNav.GoHomeAsync();
			}
			else if (AppState.Vehicle.IsAssetlessLogonEnabled == true)
			{
				// Stage comes from stored data: no registration selects registration; registration
				// set and driver 0 selects driver number; both set selects PIN.
				_DriverNumber = AppState.Vehicle.DeviceRegistrationDriverInfo.DriverNumber;
				_RegistrationNumber = AppState.Vehicle.DeviceRegistration_RegistrationNumber;
				IsRegistrationNumberSelected = String.IsNullOrEmpty(_RegistrationNumber);
				IsDriverNumberSelected = !IsRegistrationNumberSelected && (_DriverNumber == 0);
				IsPINSelected = !IsRegistrationNumberSelected && !IsDriverNumberSelected;
			}
			else
			{
				IsRegistrationNumberSelected = false;
				IsDriverNumberSelected = true;
				IsPINSelected = false;
				_DriverNumber = 0;
				_RegistrationNumber = "";
			}
			// The PIN is never carried over, whichever branch ran.
			_DriverPIN = 0;

			RaiseAllPropertiesChanged();
		}

		public override void ViewDestroy(bool viewFinishing = true)
		{
			base.ViewDestroy(viewFinishing);

			// Fields are wiped so a later visit cannot show the previous driver's entries.
			AppState.Vehicle.LoginResponseReceived -= Vehicle_LoginResponseReceived;
			_IsVisible = false;
			_DriverNumber = 0;
			_DriverPIN = 0;
			_RegistrationNumber = "";
		}

		protected override void VehicleState_VehicleStatusChanged(object sender, ClientProtocol.VehicleStatusFlag vehicleStatus)
		{
			base.VehicleState_VehicleStatusChanged(sender, vehicleStatus);

			// Navigates home only if this page is the current one, so other pages are not pulled
			// away on a status change.
			if (AppState.Vehicle.IsLoggedOn == true && AppState.PageNav.CurrentViewModelType == typeof(LoginViewModel))
			{
				AppState.PageNav.GoHomeAsync();
			}
		}

		private void Vehicle_LoginResponseReceived(object sender, (bool Accepted, string DeviceMessage) e)
		{
			// Clears the "attempting" progress text set in DoLoginAsync, whatever the outcome.
			LongRunningTaskText = "";
			if (e.Accepted == true)
			{
				_DriverNumber = 0;
				_DriverPIN = 0;
				_RegistrationNumber = "";
			}
			else
			{
				// On rejection the entered values are kept so the driver can retry; the notice
				// shows when the page is visible or a driver number is present.
				if (_DriverNumber > 0 || _IsVisible)
				{
					AppState.Messages.DisplayImmediateNotification(
						AppState.Language.Login_Failed, 
						e.DeviceMessage, 
						-1);
				}
				RaiseAllPropertiesChanged();
			}
		}

		public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
		{
			// A swipe acts like pressing the login button, so it also moves through the stages,
			// not only the final logon.
			if (!AppState.Vehicle.IsLoggedOn)
			{
				LoginCommand.Execute(null);
			}
		}

		protected override void DeviceManager_DeviceConnectionStatusChanged(object sender, ConnectionSummary connectionSummary)
		{
			base.DeviceManager_DeviceConnectionStatusChanged(sender, connectionSummary);

			// Refresh only for devices that block logon, so the button colour follows that
			// device's connection state.
			if (!AppState.Vehicle.IsLoggedOn && connectionSummary.Device != null && connectionSummary.Device.ProhibitDriverLogonUntilConnected)
			{
				RaiseAllPropertiesChanged();
			}
		}

		public System.Windows.Input.ICommand LoginCommand { get; }

		private async Task DoLoginAsync()
		{
			// Before the PIN stage the button only advances the stage; no request is sent.
			if (IsRegistrationNumberSelected)
			{
				IsRegistrationNumberSelected = false;
				IsDriverNumberSelected = true;
				await RaiseAllPropertiesChanged();
			}
			else if (IsDriverNumberSelected == true)
			{
				IsDriverNumberSelected = false;
				IsPINSelected = true;
				await RaiseAllPropertiesChanged();
			}
			else if (AppState.Vehicle.IsAssetlessLogonEnabled == false || 
				(AppState.Vehicle.IsAssetlessLogonEnabled == true && !string.IsNullOrWhiteSpace(_RegistrationNumber)))
			{
				// Both numbers must be positive; an empty field is held as 0 and fails this check.
				if (_DriverNumber > 0 && _DriverPIN > 0)
				{
					// The device check runs before the lock, so a blocked logon never marks a
					// request as in flight.
					if (AppState.Devices.ProhibitDriverLogonUntilConnected(out IODevice device))
					{
						var message = string.Format(AppState.Language.You_cannot_logon_until_x_is_connected, device.DeviceName);
						AppState.Messages.DisplayImmediateNotification("", message, -1);
						AppState.AppAnalytics.ReportError(ClientProtocol.MessageType.LOGON, message, null);
					}
					else if (await _LoginLock.WaitAsync(0))
					{
						// Reached only when WaitAsync(0) took the free slot without waiting; a
						// second tap or swipe during a logon gets false and does nothing.
						try
						{
							LongRunningTaskText = AppState.Language.Attempting_Login;
							RaiseAllPropertiesChanged();

							// The third argument is true only when assetless logon is off.
							await AppState.Vehicle.InitiateLogonAsync(_DriverNumber, _DriverPIN, !AppState.Vehicle.IsAssetlessLogonEnabled, _RegistrationNumber);
						}
						finally
						{
							// Released in finally so a throwing logon does not leave the buttons
							// permanently disabled.
							_LoginLock.Release();
						}
						// Refreshes after the release so IsAwaitingLoginResponse reads false and
						// the buttons come back.
						await RaiseAllPropertiesChanged();
					}
				}
				else
				{
					AppState.Messages.DisplayImmediateNotification("", "Please enter all required fields", -1);
				}
			}
			else
			{
				AppState.Messages.DisplayImmediateNotification("", "Please enter all required fields", -1);
			}
		}

		private async Task TryResetDriverPINAsync(int driverNumber)
		{
			// The request body carries only the last recorded vehicle id; the driver number goes
			// as a separate argument.
			var resetPINRequestModel = new DriverResetPINRequest { VehicleID = AppState.StorageSecure.LastRecordedVehicleId };

			var (isCompletedSuccessfully, resetPINResponse, errorMessage) = await AppState.CommsWeb.SendResetDriverPINRequestAsync(driverNumber, resetPINRequestModel);
			if (isCompletedSuccessfully)
			{
				var pinResetMessage = new StringBuilder(AppState.Language.Reset_Driver_PIN_request_was_sent_successfully);
				// With both masked values present the message is the success text, a newline, the
				// email line, another newline, then the phone line.
				if (!string.IsNullOrEmpty(resetPINResponse.MaskedEmail) || !string.IsNullOrEmpty(resetPINResponse.MaskedPhoneNumber))
				{
					pinResetMessage.Append('\n');

					if (!string.IsNullOrEmpty(resetPINResponse.MaskedEmail))
					{
						pinResetMessage.Append($"{AppState.Language.Email}: {resetPINResponse.MaskedEmail}");
						pinResetMessage.Append('\n');
					}

					if (!string.IsNullOrEmpty(resetPINResponse.MaskedPhoneNumber))
					{
						pinResetMessage.Append($"{AppState.Language.Phone}: {resetPINResponse.MaskedPhoneNumber}");
					}
				}

				AppState.Messages.EnqueueGenericMessage(AppState.Language.Reset_PIN, pinResetMessage.ToString() ,true, false, -1);
			}
			else
			{
				AppState.Messages.EnqueueGenericMessage(AppState.Language.Reset_PIN, errorMessage, true, false, -1);
			}
		}

		/// <summary>
		/// Expression-bodied, so each read builds a fresh command; the reset only runs if the
		/// driver picks Reset PIN in the confirmation.
		/// </summary>
		public System.Windows.Input.ICommand ForgotPINCommand => new MvvmCross.Commands.MvxCommand(() =>
		{
			var messageDetails = new ClientProtocol.Payload.MessagePacket.MessageResponse[]
			{
				new ClientProtocol.Payload.MessagePacket.MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { return; }),
				new ClientProtocol.Payload.MessagePacket.MessageResponse(AppState.Language.Reset_PIN,
				Color_Confirm,
				CallTryResetDriverPINAsync)
			};
			AppState.Messages.DisplayImmediateNotification(
				AppState.Language.Reset_PIN,
				AppState.Language.PIN_Reset_Confirmation,
				messageDetails);
		});

		public System.Windows.Input.ICommand CancelCommand { get; }

		public System.Windows.Input.ICommand SelectRegistrationNumberCommand { get; }

		public System.Windows.Input.ICommand SelectDriverNumberCommand { get; }

		public System.Windows.Input.ICommand SelectPINCommand { get; }

		private void CallTryResetDriverPINAsync()
		{
			// The driver number is read at confirmation time, and the task is not awaited, so the
			// handler returns at once.
			_ = TryResetDriverPINAsync(_DriverNumber);
		}
	}
}
