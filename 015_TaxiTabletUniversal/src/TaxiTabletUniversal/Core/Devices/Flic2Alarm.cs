/*
 * Drives a Flic 2 Bluetooth button as a vehicle alarm, from pairing and session setup through to
 * signed button events. ConnectActionAsync wires the transport handlers and calls StartSession.
 * StartSession runs a quick verify when stored pairing data exists and a full Ed25519/Curve25519
 * verify when it does not. Inbound fragments are joined in Flic2_RxHandler and dispatched by
 * opcode in TryParseMessage, where replies move the session from verified, to event
 * initialisation, to alarm events. Outbound and inbound packets carry 5-byte Chaskey signatures
 * keyed by Session_Key, and each direction keeps its own packet counter, which both sides must
 * keep in step. A watchdog timer polls the battery and clears IsVerified when no signed packet
 * arrives within a minute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.Encryption;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
// ReSharper disable IdentifierTypo
// ReSharper disable InconsistentNaming
// ReSharper disable once CheckNamespace

namespace TaxiTabletUniversal.Core.Devices
{
	public class Flic2Alarm : IODevice
	{
		private const string EventName = nameof(Flic2Alarm);

		// ReSharper restore InconsistentNaming
		#region Flic 2 keypresses only for now
		private const byte OPCODE_TO_FLIC_FULL_VERIFY_REQUEST_1 = 0x00;
		private const byte OPCODE_TO_FLIC_FULL_VERIFY_REQUEST_2 = 0x02;
		private const byte OPCODE_TO_FLIC_FULL_VERIFY_ABORT_IND = 0x03;
		private const byte OPCODE_TO_FLIC_QUICK_VERIFY_REQUEST = 0x05;
		private const byte OPCODE_TO_FLIC_GET_FIRMWARE_VERSION_REQUEST = 0x08;
		private const byte OPCODE_TO_FLIC_PING_RESPONSE = 0x0E;
		private const byte OPCODE_TO_FLIC_GET_BATTERY_LEVEL_REQUEST = 0x14;
		private const byte OPCODE_TO_FLIC_INIT_BUTTON_EVENTS_LIGHT_REQUEST = 0x17;

		private const byte OPCODE_FROM_FLIC_FULL_VERIFY_RESPONSE_1 = 0x00;
		private const byte OPCODE_FROM_FLIC_FULL_VERIFY_RESPONSE_2 = 0x01;
		private const byte OPCODE_FROM_FLIC_NO_LOGICAL_CONNECTION_SLOTS_IND = 0x02;
		private const byte OPCODE_FROM_FLIC_FULL_VERIFY_FAIL_RESPONSE = 0x03;
		private const byte OPCODE_FROM_FLIC_GET_FIRMWARE_VERSION_RESPONSE = 0x05;
		private const byte OPCODE_FROM_FLIC_QUICK_VERIFY_NEGATIVE_RESPONSE = 0x06;
		private const byte OPCODE_FROM_FLIC_QUICK_VERIFY_RESPONSE = 0x08;
		private const byte OPCODE_FROM_FLIC_PAIRING_FINISHED_IND = 0x07;
		private const byte OPCODE_FROM_FLIC_TEST_IF_REALLY_UNPAIRED_RESPONSE = 0x04;

		private const byte OPCODE_FROM_FLIC_INIT_BUTTON_EVENTS_RESPONSE_WITH_BOOT_ID = 0x0A;
		private const byte OPCODE_FROM_FLIC_INIT_BUTTON_EVENTS_RESPONSE_WITHOUT_BOOT_ID = 0x0B;

		private const byte OPCODE_FROM_FLIC_BUTTON_EVENT_NOTIFICATION = 0x0C;
		private const byte OPCODE_FROM_FLIC_GET_BATTERY_LEVEL_RESPONSE = 0x14;
		private const byte OPCODE_FROM_FLIC_DISCONNECTED_VERIFIED_LINK_IND = 0x09;
		private const byte OPCODE_FROM_FLIC_PING_REQUEST = 0x0F;
		private const byte OPCODE_FROM_FLIC_GET_CURRENT_TIME_RESPONSE = 0x17;

		/// <summary>
		/// Reason byte of a full-verify fail response; logged, and NOT_IN_PUBLIC_MODE also makes
		/// the user a notification.
		/// </summary>
		private enum FullVerifyFailReason
		{
			FULL_VERIFY_FAIL_REASON_INVALID_VERIFIER = 0x00,
			FULL_VERIFY_FAIL_REASON_NOT_IN_PUBLIC_MODE = 0x01
		}

		private enum DisconnectedVerifiedLinkReason
		{
			DISCONNECTED_VERIFIED_LINK_REASON_PING_TIMEOUT = 0x00,
			DISCONNECTED_VERIFIED_LINK_REASON_INVALID_SIGNATURE = 0x01,
			DISCONNECTED_VERIFIED_LINK_REASON_STARTED_NEW_WITH_SAME_PAIRING_IDENTIFIER = 0x02,
			DISCONNECTED_VERIFIED_LINK_REASON_BY_USER = 0x03
		}

		/// <summary>
		/// Outcome of a packet's signature check in TryParseMessage; only Failed makes that method
		/// return false.
		/// </summary>
		private enum SignatureCheck
		{
			Unchecked,
			Passed,
			Failed,
			NotApplicable
		}

		/// <summary>
		/// Controls signing in SendMessage: AfterVerifyResponse signs only once
		/// VerifyResponseReceived is set, so a ping answered during the handshake goes out
		/// unsigned.
		/// </summary>
		private enum SignatureRequirement
		{
			Always,
			Never,
			AfterVerifyResponse
		}

		/// <summary>
		/// Low nibble of an encoded button event; HoldCompleted is used as a two-bit mask, not as
		/// an exact value.
		/// </summary>
		private enum EventTypes
		{
			None = 0x00,
			Up = 0x01,
			Down = 0x02,
			SingleClickTimeout = 0x04,
			HoldStarted = 0x08,
			HoldCompleted = 0x0C,
			SingleClick = 0x0A,
			DoubleClick = 0x0B
		}
		#endregion

		private ITxRx _TxRx;
		private readonly object _RxHandlerLock = new object();
		/// <summary>
		/// A gap longer than this between fragments drops any partly assembled packet.
		/// </summary>
		private const int BufferResetSeconds = 3;
		private DateTime LastBufferAddition_Utc;
		/// <summary>
		/// Button timestamps count ticks of 1/32768 s.
		/// </summary>
		private const int TimestampSecondsFraction = 32768;
		private readonly List<byte> _Buffer = new List<byte>();
		/// <summary>
		/// Events older than this many seconds are ignored, and its base-2 log sets the expiry bits
		/// in the event-initialisation request.
		/// </summary>
		private readonly int InboundPacketExpiry_s;
		private readonly PCLTimer WatchDogTimer;
		/// <summary>
		/// Updated on every signature that verifies; the watchdog compares it with
		/// WatchdogAlert_ms.
		/// </summary>
		private DateTime WatchdogPat_Utc;
		private const int WatchDogTimerPeriod_ms = 60000;
		private const int WatchdogAlert_ms = 60000;
		private const int LowBatteryNotificationInterval_min = 30;
		private DateTime LastLowBatteryNotification_Utc;
		/// <summary>
		/// Per-direction counters included in each signature; both are reset to zero when a verify
		/// response arrives, and each rises by one per signed packet.
		/// </summary>
		private ulong ToButton_PacketCounter;
		private ulong FromButton_PacketCounter;
		/// <summary>
		/// Low five bits taken from an inbound header, passed back with every transmit; reset to
		/// zero when a new verify starts.
		/// </summary>
		private byte Session_HeaderByte;
		private DateTime BootTime_Utc;
		/// <summary>
		/// Random 4-byte id sent with each verify request; replies whose id differs are ignored.
		/// </summary>
		private readonly byte[] Session_tmp_id = new byte[4];
		private readonly byte[] Session_Key = new byte[16];
		private readonly byte[] QuickVerify_random_client_bytes = new byte[7];
		/// <summary>
		/// First 4 bytes are the pairing identifier and the next 16 the pairing key, which is why
		/// 20 bytes are needed to count as valid.
		/// </summary>
		private byte[] PairingIdAndKey = Array.Empty<byte>();

		private bool IsPairingKeyValid => PairingIdAndKey.Length >= 20;

		/// <summary>
		/// Reconnect attempts are spaced no closer than the watchdog period.
		/// </summary>
		public override int MinimumReconnectInterval_ms => WatchDogTimerPeriod_ms;

		/// <summary>
		/// Walks the setup stages in order (address, connection, event initialisation, test) and
		/// returns the first unmet one as user guidance.
		/// </summary>
		public string StatusText
		{
			get
			{
				if (HasAddress)
				{
					if (IsSocketConnected || IsAttemptingToConnect)
					{
						if (IsConnected)
						{
							if (InitEventsResponseReceived)
							{
								return IsTested ? "Ready" : "Please test your alarm.\n(Hold button for at least one second and release.)";
							}

							return "Awaiting event initialzation response from button...";
						}

						return "Awaiting connection...\n(Press button to wake device.)";
					}
					else
					{
						return IsPairingKeyValid ? "Press 'Connect' to begin"
						 : "Hold button for at least 6 seconds to enter public mode,\nthen press 'Connect' to begin";
					}
				}

				return "NOT SET UP";
			}
		}

		/// <summary>
		/// Same stages as StatusText: connected, initialised and tested gives Confirm, initialised
		/// but untested gives AlertMinor, no address gives AlertCritical.
		/// </summary>
		public Color StatusColor
		{
			get
			{
				if (HasAddress)
				{
					if (IsConnected)
					{
						if (InitEventsResponseReceived)
						{
							return IsTested ? BaseViewModel.Color_Confirm : BaseViewModel.Color_AlertMinor;
						}
						else return BaseViewModel.Color_AlertMajor;
					}
					return BaseViewModel.Color_AlertMajor;
				}
				else return BaseViewModel.Color_AlertCritical;
			}
		}

		public override bool BleAutoConnect
		{
			get { return true; }
		}

		public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.BleDevice;

		public override DeviceRole DeviceRoles => DeviceRole.Peripheral;

    public override string DeviceName => "Flic 2 Alarm Button";

    public double LowVoltageThreshold { get; } = 2.6;

		public override ITxRx TxRx => _TxRx;

    public bool LowBattery { get; private set; }

    public uint FirmwareVersion { get; private set; }

    public bool IsTested { get; set; }

		public Flic2Alarm() : this(60) { }

		public Flic2Alarm(int inboundPacketExpiry_s) : base(false)
		{
			// Clamped to at least 1 so the log in RequestButtonEventInitialization is never
			// negative or undefined.
			InboundPacketExpiry_s = Math.Max(1, inboundPacketExpiry_s);
			PairingIdAndKey = AppState.Storage.GetFlic2PairingIdAndKey(AddressName);

			AppState.Vehicle.LogonStatusChanged += VehicleState_LogonStatusChanged;
			AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
			AppState.ConfigModules.ConfigSetAdded += ConfigurationSettings_ConfigSetAdded;
			// The watchdog is only started after the first verified signature, in
			// VerifySignatureFromButton.
			WatchDogTimer = new PCLTimer(WatchdogTimer_Tick, WatchdogAlert_ms);
		}

		[SuppressMessage("ReSharper", "EmptyGeneralCatchClause")]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			try
			{
				if (disposing)
				{
          Logger.LogInformation(EventName, "Dispose()");
					AppState.Vehicle.LogonStatusChanged -= VehicleState_LogonStatusChanged;
					AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
					AppState.ConfigModules.ConfigSetAdded -= ConfigurationSettings_ConfigSetAdded;
					WatchDogTimer?.Dispose();
				}
			}
			catch { }
		}

		// ReSharper disable once UnusedParameter.Local
		public override ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
		{
			if (txRx != null)
			{
				Logger.LogInformation(EventName, "ConnectAction");
				// Handlers are attached and _TxRx stored before StartSession, because StartSession
				// sends at once through TxRx.
				txRx.ConnectionHandler = SerialIO_ConnectionHandler;
				txRx.RxHandler = Flic2_RxHandler;
				_TxRx = txRx;
				StartSession();
			}

			return default;
		}

		public override ValueTask DisconnectActionAsync(bool isManualAction)
		{
			Logger.LogInformation("Flic2", "DisconnectAction");
			IsVerified = false;
			WatchDogTimer.Stop();

			// On a manual disconnect the user is asked whether to forget the pairing data; the
			// prompt is not repeated while one with the same title is showing.
			if (isManualAction)
			{
				const string titleKey = "Flic2 Alarm Button";
				if (AppState.Messages.VisibleMessage?.MessageTitle != titleKey)
				{
					MessageResponse[] customResponses = new MessageResponse[]
					{
						new MessageResponse(AppState.Language.No, BaseViewModel.Color_DefaultButton, () => { }),
						new MessageResponse(AppState.Language.Yes, BaseViewModel.Color_AlertMajor, ClearStoredPairingKeys),
					};

					AppState.Messages.DisplayImmediateNotification(titleKey, AppState.Language.Do_you_wish_to_clear_stored_connection_data + "\n" + AppState.Language.This_will_require_the_button_to_be_placed_in_public_mode_before_reconnecting, customResponses);
				}
			}

			return default;
		}

		protected void SerialIO_ConnectionHandler(ITxRx serialIO, bool isConnected)
		{
			CheckConnectionStatusAsync();
		}

		protected void Flic2_RxHandler(ITxRx serialIO, byte[] data, byte headerByte)
    {
			// Serialises fragment assembly and parsing so the buffer and counters are not changed
			// by overlapping receives.
			lock (_RxHandlerLock)
			{
				if (data != null)
				{
					DateTime UtcNow = DateTime.UtcNow;
					LastHeartbeatReceived_UTC = UtcNow;
					// A fragment arriving more than 3 s after the previous one starts a new
					// packet.
					if ((UtcNow - LastBufferAddition_Utc).TotalSeconds > BufferResetSeconds)
					{
						_Buffer.Clear();
					}

					LastBufferAddition_Utc = UtcNow;
          _Buffer.AddRange(data);

          // Header bit 0x20 carries a new session header value in its low five bits.
          if ((headerByte & 0x20) > 0)
          {
            Session_HeaderByte = (byte)(headerByte & 0x1F);
          }

          // Header bit 0x80 marks that more fragments follow; when it is clear the buffered bytes
          // form one whole packet and are parsed, then cleared.
          if ((headerByte & 0b1000_0000) == 0)
					{
						byte[] bytes = _Buffer.ToArray();
						TryParseMessage(bytes);
						_Buffer.Clear();
					}
				}
			}
		}

		/// <summary>
		/// Checks the 5 bytes from index to the end against a Chaskey MAC over the inbound counter,
		/// a zero word and the packet body before index. On a match the counter advances and the
		/// watchdog is patted. If not verified yet, IsVerified is taken from
		/// InitEventsResponseReceived.
		/// </summary>
		private bool VerifySignatureFromButton(byte[] bytes, int index)
		{
			ulong FromButton_PacketCounter2 = 0;
			// The second 8-byte word is zero for inbound packets, while SendMessage uses one, so
			// the two directions sign different input for the same counter value.
			byte[] toSign = new List<byte>()
						.Concat(BitConverter.GetBytes(FromButton_PacketCounter))
						.Concat(BitConverter.GetBytes(FromButton_PacketCounter2))
						.Concat(bytes.Take(index)).ToArray();
			byte[] sigExpected = bytes.Skip(index).ToArray();

			Chaskey chaskey = new Chaskey(Session_Key, 16);
			byte[] sigActual = chaskey.Compute(toSign).Take(5).ToArray();

			if (sigActual.SequenceEqual(sigExpected))
			{
				FromButton_PacketCounter++;
				if (!IsVerified)
				{
					IsVerified = InitEventsResponseReceived;
					WatchDogTimer.Start(false);
				}

				WatchdogPat_Utc = DateTime.UtcNow;
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Reads the opcode, parses the fields for that opcode and acts on them. Returns false only
		/// when a signature fails or parsing throws, for example on a packet too short for its
		/// fields.
		/// </summary>
		private bool TryParseMessage(byte[] bytes)
		{
			try
			{
				SignatureCheck signatureCheck;
				int i = 0;
				byte opCode = bytes[i++]; // first byte
				switch (opCode)
				{
					// The button dropped the verified link; after 10 s a new session is started
					// unless something has verified it meanwhile.
					case OPCODE_FROM_FLIC_DISCONNECTED_VERIFIED_LINK_IND:
						var reason = (DisconnectedVerifiedLinkReason)bytes[i++];
						Logger.LogInformation(EventName, $"OPCODE_FROM_FLIC_DISCONNECTED_VERIFIED_LINK_IND: {reason}");
						AppState.Messages.DisplayImmediateNotification($"{DeviceName} - {AppState.Language.Disconnected}", $"{AppState.Language.Error}: {reason.ToString()}", -1, PriorityMessageType.Cross);
						IsVerified = false;
						Task.Run(async () => 
						{ 
							await Task.Delay(10000);
							if (!IsVerified)
							{
								StartSession();
							}
						});
						signatureCheck = SignatureCheck.NotApplicable;
						break;

					case OPCODE_FROM_FLIC_NO_LOGICAL_CONNECTION_SLOTS_IND:
						byte[] tmp_id2 = SubArray(bytes, ref i, 4);
						if (Session_tmp_id.SequenceEqual(tmp_id2))
						{
							Logger.LogInformation(EventName, $"OPCODE_FROM_FLIC_NO_LOGICAL_CONNECTION_SLOTS_IND");
							IsVerified = false;

						}
						signatureCheck = SignatureCheck.NotApplicable;
						break;

					// Any full-verify failure clears stored pairing data, so the next session must
					// go through a full verify again.
					case OPCODE_FROM_FLIC_FULL_VERIFY_FAIL_RESPONSE:
						var reason2 = (FullVerifyFailReason)bytes[i++];
						if (reason2 == FullVerifyFailReason.FULL_VERIFY_FAIL_REASON_NOT_IN_PUBLIC_MODE)
						{
							AppState.Messages.DisplayImmediateNotification($"{DeviceName} - {AppState.Language.Error}",
								AppState.Language.Button_must_be_in_public_mode_for_initial_connection + "\n"
							+ AppState.Language.Press_and_hold_the_flick_button_for_at_least_6_seconds_to_enter_public_mode
							, -1, PriorityMessageType.None);
						}
						Logger.LogInformation(EventName, $"OPCODE_FROM_FLIC_FULL_VERIFY_FAIL_RESPONSE: {reason2}");
						IsVerified = false;
						ClearStoredPairingKeys();
						signatureCheck = SignatureCheck.NotApplicable;
						break;

					// The button rejected the stored pairing, so it is cleared and StartSession
					// falls back to a full verify.
					case OPCODE_FROM_FLIC_QUICK_VERIFY_NEGATIVE_RESPONSE:
						byte[] tmp_id3 = SubArray(bytes, ref i, 4);
						if (Session_tmp_id.SequenceEqual(tmp_id3))
						{
							Logger.LogInformation(EventName, $"OPCODE_FROM_FLIC_QUICK_VERIFY_NEGATIVE_RESPONSE");
							IsVerified = false;
							ClearStoredPairingKeys();
							StartSession();
						}
						signatureCheck = SignatureCheck.NotApplicable;
						break;

					// Layout after the opcode: tmp id 4, Ed25519 signature 64, address 6, address
					// type 1, button ECDH key 32, button random 8, flag byte 1.
					case OPCODE_FROM_FLIC_FULL_VERIFY_RESPONSE_1:
						byte[] tmp_id4 = SubArray(bytes, ref i, 4);
						byte[] Ed25519_signature = SubArray(bytes, ref i, 64);
						byte[] address = SubArray(bytes, ref i, 6);
						byte addressType = bytes[i++];
						byte[] ecdh_public_key_button = SubArray(bytes, ref i, 32);
						byte[] random_bytes_button = SubArray(bytes, ref i, 8);
						BitArray sigBitsBitArray1 = new BitArray(new byte[] { bytes[i++] });
						bool sigBits_isPaired = sigBitsBitArray1[0];
						bool sigBits_isQueued = sigBitsBitArray1[1];
						bool sigBits_supportsDuo = sigBitsBitArray1[2];
						if (Session_tmp_id.SequenceEqual(tmp_id4))
						{
              // The signed message is the address, address type and button public key, 39 bytes in
              // total.
              List<byte> ed25519Message = new List<byte>()
                .Concat(address)
                .Concat(new byte[] { addressType })
                .Concat(ecdh_public_key_button)
                .ToList();

              const string ed25519PublicKeyHex = "d33f2440dd54b31b2e1dcf40132efa41d8f8a7474168df4008f5a95fb3b0d022";
              byte[] ed25519PublicKey = new byte[ed25519PublicKeyHex.Length / 2];
              for (int k = 0; k < ed25519PublicKeyHex.Length; k += 2)
              {
                ed25519PublicKey[k / 2] = Convert.ToByte(ed25519PublicKeyHex.Substring(k, 2), 16);
              }

              // The low two bits of signature byte 32 are not part of the signature check; they
              // are tried as 0 to 3 and the value that verifies becomes sigBits.
              byte Ed25519_signature_Byte32 = Ed25519_signature[32];

              bool checkEd25519Signature(byte permutation)
              {
                Ed25519_signature[32] = (byte)((Ed25519_signature_Byte32 & 0xFC) | permutation);
                return Chaos.NaCl.Ed25519.Verify(Ed25519_signature, ed25519Message.ToArray(), ed25519PublicKey);
              }

              byte sigBits = 0;

              // Check the 4 possible signature byte values that satisfy the previously provided signature bits
              if (checkEd25519Signature(0) || checkEd25519Signature(1) || checkEd25519Signature(2) || checkEd25519Signature(3))
              {
                // The || chain stops at the first permutation that passes, so byte 32 still holds
                // it here; for example a pass on checkEd25519Signature(2) gives sigBits 2.
                sigBits = (byte)(Ed25519_signature[32] & 0x03);
                GenerateSharedSecret(ecdh_public_key_button, sigBits, random_bytes_button);
              }

              signatureCheck = SignatureCheck.NotApplicable;
						}
						else
						{
							signatureCheck = SignatureCheck.NotApplicable;
						}
						break;

					// Second full-verify reply; the signature starts after 58 field bytes, at
					// offset 59 once the opcode is counted.
					case OPCODE_FROM_FLIC_FULL_VERIFY_RESPONSE_2:
						BitArray actBitsBitArray = new BitArray(new byte[] { bytes[i++] });
						bool verifyHandShakeSuccess = actBitsBitArray[0];
						bool actBits_noPairedButtonsButPublicMode = actBitsBitArray[1];

						var tmp_random_bytes_button = SubArray(bytes, ref i, 16);

						byte looksLikeAllRightFlag = bytes[i++];
						string textFromButton = Encoding.UTF8.GetString(SubArray(bytes, ref i, 23));
						// Only the first looksLikeAllRightFlag characters of the 23-byte text are
						// kept.
						textFromButton = textFromButton.Substring(0, Math.Min(textFromButton.Length, looksLikeAllRightFlag));

						uint tmp_rnd_client_word0 = BitConverter.ToUInt32(SubArray(bytes, ref i, 4));
						ushort batteryLevel = BitConverter.ToUInt16(SubArray(bytes, ref i, 2));
						string hwVersion = Encoding.UTF8.GetString(SubArray(bytes, ref i, 11));

						// Both counters restart at zero for the new session before the first
						// signed reply is checked.
						ToButton_PacketCounter = 0;
						FromButton_PacketCounter = 0;
						signatureCheck = VerifySignatureFromButton(bytes, i) ? SignatureCheck.Passed : SignatureCheck.Failed;
						if (signatureCheck == SignatureCheck.Passed)
						{
							// Pairing data derived in GenerateSharedSecret is stored only after
							// the button's signature proves both sides share the session key.
							AppState.Storage.SetFlic2PairingIdAndKey(AddressName, PairingIdAndKey);
							SetBatteryLevel(batteryLevel);
							VerifyResponseReceived = true;
							RequestButtonEventInitialization();
						}
						break;

					case OPCODE_FROM_FLIC_QUICK_VERIFY_RESPONSE:
						byte[] hash = SubArray(bytes, ref i, 8);
						byte[] tmp_id = SubArray(bytes, ref i, 4);

						BitArray QuickVerify_data1BitArray = new BitArray(new byte[] { bytes[i++] });
						bool QuickVerify_isWithinFiveminutes = QuickVerify_data1BitArray[0];
						bool QuickVerify_wasPairedBySomebodyElse = QuickVerify_data1BitArray[1];

						if (Session_tmp_id.SequenceEqual(tmp_id))
						{
							List<byte> hashable = new List<byte>()
								.Concat(QuickVerify_random_client_bytes) // What the client sent
								.Concat(new byte[1] { 0 }) // Quick verify flag for computing hash
								.Concat(hash).ToList();    // What the flic sent

							// Session key = first 16 bytes of a Chaskey MAC keyed with the stored
							// pairing key, over the 7 client random bytes, a zero flag and the 8
							// bytes the button sent.
							Chaskey chaskey = new Chaskey(PairingIdAndKey.Skip(4).Take(16).ToArray(), 16);
							Array.Copy(chaskey.Compute(hashable.ToArray()), Session_Key, Session_Key.Length);

							ToButton_PacketCounter = 0;
							FromButton_PacketCounter = 0;
							signatureCheck = VerifySignatureFromButton(bytes, i) ? SignatureCheck.Passed : SignatureCheck.Failed;
							if (signatureCheck == SignatureCheck.Passed)
							{
								VerifyResponseReceived = true;
								RequestButtonEventInitialization();
							}
						}
						else
						{
							signatureCheck = SignatureCheck.NotApplicable;
						}

						break;

					case OPCODE_FROM_FLIC_INIT_BUTTON_EVENTS_RESPONSE_WITH_BOOT_ID:
					case OPCODE_FROM_FLIC_INIT_BUTTON_EVENTS_RESPONSE_WITHOUT_BOOT_ID:
						// The signature is taken as the last 5 bytes whatever the optional boot id
						// adds, and the fields are read only when it passes.
						signatureCheck = VerifySignatureFromButton(bytes, bytes.Length - 5) ? SignatureCheck.Passed : SignatureCheck.Failed;
						if (signatureCheck == SignatureCheck.Passed)
						{
							byte[] ts = new byte[8];
							Array.Copy(bytes, i, ts, 0, 6);
							i += 6;
							// The 48-bit timestamp is shifted right one bit, then divided by
							// 32768; raw 131072 gives 65536 ticks = 2 s, so boot time is now minus
							// 2 s.
							double timestamp_s = (BitConverter.ToUInt64(ts) >> 1) / (double)TimestampSecondsFraction;
							BootTime_Utc = DateTime.UtcNow.AddSeconds(-timestamp_s);

							byte[] event_count = SubArray(bytes, ref i, 4);
							SaveEventCount(event_count);

							if (opCode == OPCODE_FROM_FLIC_INIT_BUTTON_EVENTS_RESPONSE_WITH_BOOT_ID)
							{
								byte[] boot_id = SubArray(bytes, ref i, 4);
								AppState.Storage.SetFlic2BootId(AddressName, boot_id);
							}
							InitEventsResponseReceived = true;
						}
						break;

					case OPCODE_FROM_FLIC_BUTTON_EVENT_NOTIFICATION:
						bool alarmPressed = false;
						byte[] event_count2 = SubArray(bytes, ref i, 4);
						// Bytes left for events after the opcode, event count and signature; each
						// event is 7 bytes, so a 24-byte packet holds 14 / 7 = 2 events.
						int remainingBytes = bytes.Length - 1 - 4 - 5; // Allow 5 bytes for signature
						int eventSize = 7;
						int loops = remainingBytes / eventSize;
						for (int j = 0; j < loops; j++)
						{
							// Reads 8 bytes but keeps the low 48; the trailing 5-byte signature
							// keeps this read inside the array.
							ulong timestampRaw = BitConverter.ToUInt64(bytes, i) & 0xFFFFFFFFFFFF;
							double timestamp_s = timestampRaw / (double)TimestampSecondsFraction;
							i += 6;
							byte encodedEvent = bytes[i++];
							DateTime eventTime = BootTime_Utc.AddSeconds(timestamp_s);
							double age = (DateTime.UtcNow - eventTime).TotalSeconds;
							if (age < InboundPacketExpiry_s)
							{
								byte eventType = (byte)(encodedEvent & 0x0F);
								// Matches any low nibble with both 0x08 and 0x04 set (0x0C to
								// 0x0F); stale events are skipped by the age check above.
								if ((eventType & (byte)EventTypes.HoldCompleted) == (byte)EventTypes.HoldCompleted)
								{
									alarmPressed = true;
								}
							}
						}

						// Events are parsed before the signature check, but the alarm only fires
						// and the count is only saved once the signature passes.
						signatureCheck = VerifySignatureFromButton(bytes, i) ? SignatureCheck.Passed : SignatureCheck.Failed;
						if (signatureCheck == SignatureCheck.Passed)
						{
							if (alarmPressed)
							{
								IsTested = true;
								TriggerAlarm();
							}
							SaveEventCount(event_count2);
						}
						break;

					case OPCODE_FROM_FLIC_PING_REQUEST:
						SendMessage(OPCODE_TO_FLIC_PING_RESPONSE, SignatureRequirement.AfterVerifyResponse);
						signatureCheck = SignatureCheck.Unchecked;
						break;

					case OPCODE_FROM_FLIC_GET_FIRMWARE_VERSION_RESPONSE:
						FirmwareVersion = BitConverter.ToUInt32(SubArray(bytes, ref i, 4));
						signatureCheck = SignatureCheck.Unchecked;
						break;

					case OPCODE_FROM_FLIC_GET_BATTERY_LEVEL_RESPONSE:
						ushort uint16 = BitConverter.ToUInt16(SubArray(bytes, ref i, 2));
						SetBatteryLevel(uint16);
						signatureCheck = SignatureCheck.Unchecked;
						break;

					default:
						// Unknown opcodes are assumed to end with a signature, so it is still
						// checked and the inbound counter stays in step.
						i = Math.Max(1, bytes.Length - 5);
						signatureCheck = SignatureCheck.Unchecked;
						break;
				}

				// Signature has not been checked, and there is a signature present. This will set the packet counter, among other things.
				if (signatureCheck == SignatureCheck.Unchecked && bytes.Length - i == 5)
				{
					var _signatureCheck = VerifySignatureFromButton(bytes, i);
				}

				// An Unchecked packet with no trailing 5 bytes counts as success without any
				// signature check.
				return (signatureCheck != SignatureCheck.Failed);
			}
			catch (Exception ex)
			{
				Logger.LogException(EventName, "Error on parsing message", ex);
				return false;
			}
		}

		private byte[] SubArray(byte[] bytes, ref int index, int length)
		{
			var ret = new byte[length];
			Array.Copy(bytes, index, ret, 0, length);
			index += length;
			return ret;
		}

		/// <summary>
		/// Converts the 10-bit reading with a 3.6 V full scale: 739 gives 2.598 V (low) and 740
		/// gives 2.602 V (not low against 2.6). Notifications are at least 30 minutes apart.
		/// </summary>
		private void SetBatteryLevel(ushort batteryLevel)
		{
			double measuredVoltage = batteryLevel * 3.6 / 1024.0;
			LowBattery = (measuredVoltage < LowVoltageThreshold);

			if (LowBattery)
			{
				if ((DateTime.UtcNow - LastLowBatteryNotification_Utc).TotalMinutes > LowBatteryNotificationInterval_min)
				{
					AppState.Messages.DisplayImmediateNotification(DeviceName + " - " + AppState.Language.Low_Battery, string.Format(AppState.Language.Your_Flic2_button_isreporting_a_low_voltage, measuredVoltage.ToString("0.00")), -1, PriorityMessageType.Bang);
					LastLowBatteryNotification_Utc = DateTime.UtcNow;
				}
			}
		}

		private bool VerifyResponseReceived;
		private bool InitEventsResponseReceived;

		/// <summary>
		/// Clears all verification flags and reloads pairing data from storage, then picks quick
		/// verify when 20 or more bytes are stored and full verify otherwise.
		/// </summary>
		private void StartSession()
		{
			IsVerified = false;
			VerifyResponseReceived = false;
			InitEventsResponseReceived = false;

			PairingIdAndKey = AppState.Storage.GetFlic2PairingIdAndKey(AddressName);
			if (IsPairingKeyValid)
			{
				byte[] pairing_identifier = PairingIdAndKey.Take(4).ToArray();
				RequestQuickVerify(pairing_identifier);
			}
			else
			{
				RequestFullVerify();
			}
		}

    private void RequestFirmwareVersion()
    {
      SendMessage(OPCODE_TO_FLIC_GET_FIRMWARE_VERSION_REQUEST, SignatureRequirement.AfterVerifyResponse);
    }

    private void RequestBatteryLevel()
    {
      SendMessage(OPCODE_TO_FLIC_GET_BATTERY_LEVEL_REQUEST, SignatureRequirement.AfterVerifyResponse);
    }

    private void RequestFullVerify()
		{
			Session_HeaderByte = 0;
			// A new random tmp id per attempt lets replies to earlier attempts be recognised and
			// ignored.
			System.Security.Cryptography.RandomNumberGenerator.Fill(Session_tmp_id);
			SendMessage(OPCODE_TO_FLIC_FULL_VERIFY_REQUEST_1, Session_tmp_id, SignatureRequirement.Never);
		}

		private void RequestQuickVerify(byte[] pairing_identifier)
		{
			Session_HeaderByte = 0;
			System.Security.Cryptography.RandomNumberGenerator.Fill(Session_tmp_id);
			System.Security.Cryptography.RandomNumberGenerator.Fill(QuickVerify_random_client_bytes);

			byte QuickVerify_QuickVerifyFlag = 0x0;

			// The 7 random bytes are kept in a field because the quick-verify reply handler hashes
			// them again to derive the session key.
			List<byte> message = new List<byte>()
      .Concat(QuickVerify_random_client_bytes) // What the client sent
      .Concat(new byte[1] { QuickVerify_QuickVerifyFlag }) // Quick verify flag for computing hash
      .Concat(Session_tmp_id)
      .Concat(pairing_identifier).ToList();
			SendMessage(OPCODE_TO_FLIC_QUICK_VERIFY_REQUEST, message.ToArray(), SignatureRequirement.Never);
		}

		/// <summary>
		/// Sends the stored event count and boot id (zeros if either is not 4 bytes), then 8 bytes
		/// of enable flags, always signed.
		/// </summary>
		private void RequestButtonEventInitialization()
		{
			var message = new List<byte>();
			var Event_count = AppState.Storage.GetFlic2EventCount(AddressName);
			if (Event_count.Length != 4)
			{
				Event_count = BitConverter.GetBytes((uint)0);
			}

			message.AddRange(Event_count);

			var Boot_ID = AppState.Storage.GetFlic2BootId(AddressName);
			if (Boot_ID.Length != 4)
			{
				Boot_ID = BitConverter.GetBytes((uint)0);
			}

			message.AddRange(Boot_ID);

			var enable_flags = new BitArray(64);

			// Bits 0 to 13 are set; the next two loops cover 0 to 8 and 9 to 13.
			for (int i = 0; i < 9; i++)
			{
				enable_flags[i] = true;
			}

			for (int i = 9; i < 14; i++)
			{
				enable_flags[i] = true;
			}

			// Sets ExpiryExponent more bits from bit 14. For 60 s, log2 is 5.907, rounded to 6, so
			// bits 14 to 19 are set and the flag bytes start FF FF 0F. The cap of 20 limits the
			// run to bit 33.
			int ExpiryExponent = (int)Math.Round(Math.Log(InboundPacketExpiry_s, 2.0), MidpointRounding.AwayFromZero);
			ExpiryExponent = Math.Min(ExpiryExponent, 20);
			int index = 14;
			for (int i = 0; i < ExpiryExponent; i++)
			{
				enable_flags[index] = true;
				index++;
			}

			byte[] enableFlagsBytes = new byte[8];
			enable_flags.CopyTo(enableFlagsBytes, 0);
			message.AddRange(enableFlagsBytes);

			SendMessage(OPCODE_TO_FLIC_INIT_BUTTON_EVENTS_LIGHT_REQUEST, message.ToArray(), SignatureRequirement.Always);
		}

		/// <summary>
		/// Makes a fresh Curve25519 key pair and shared secret with the button, hashes it with
		/// sigBits and both random values to an HMAC key, then derives the session key, a key sent
		/// to the button and 32 bytes of pairing data under different two-byte labels.
		/// </summary>
		private void GenerateSharedSecret(byte[] ecdh_public_key_button, byte sigBits, byte[] random_bytes_button)
		{
			byte[] newPrivateKey = Curve25519.CreateRandomPrivateKey();
			byte[] newPublicKey = Curve25519.GetPublicKey(newPrivateKey);

			byte[] rawSharedSecretBytes = Curve25519.GetSharedSecret(newPrivateKey, ecdh_public_key_button);

			byte[] random_bytes_client = new byte[8];
			System.Security.Cryptography.RandomNumberGenerator.Fill(random_bytes_client);

			List<byte> message2 = new List<byte>()
			.Concat(rawSharedSecretBytes)
			.Concat(new byte[] { sigBits })
			.Concat(random_bytes_button)
			.Concat(random_bytes_client)
			.Concat(new byte[] { 0x00 }).ToList();

      using SHA256 sha256 = SHA256.Create();
			using var key = new HMACSHA256(sha256.ComputeHash(message2.ToArray()));

			byte[] magic = new byte[] { (byte)'S', (byte)'K' };
			// Session_Key is set here, before the button's reply, so FULL_VERIFY_RESPONSE_2 can be
			// checked with it.
			Array.Copy(key.ComputeHash(magic).Take(16).ToArray(), Session_Key, Session_Key.Length);
			
			byte[] magic2 = new byte[] { (byte)'A', (byte)'T' };
			byte[] _AnTi_sPoOf_Key = key.ComputeHash(magic2).Take(16).ToArray();

			byte[] magic3 = new byte[] { (byte)'P', (byte)'K' };
			// 32 bytes, enough for IsPairingKeyValid; stored only once the second verify reply
			// passes.
			PairingIdAndKey = key.ComputeHash(magic3);
			
			byte duoKeyFlag = 0x0;
			List<byte> message3 = new List<byte>()
			.Concat(newPublicKey)
			.Concat(random_bytes_client)
			.Concat(new byte[] { duoKeyFlag })
			.Concat(_AnTi_sPoOf_Key).ToList();
			SendMessage(OPCODE_TO_FLIC_FULL_VERIFY_REQUEST_2, message3.ToArray(), SignatureRequirement.Never);
		}

		private void SendMessage(byte opcode, SignatureRequirement signatureRequirement)
		{
			SendMessage(opcode, Array.Empty<byte>(), signatureRequirement);
		}

		private void SendMessage(byte opcode, byte[] data, SignatureRequirement signatureRequirement)
		{
			var message = new List<byte>()
				.Concat(new byte[] { opcode })
				.Concat(data);

			// Signed packets add the first 5 bytes of a Chaskey MAC over the outbound counter, the
			// word 1, the opcode and the data, then advance the counter.
			if (signatureRequirement == SignatureRequirement.Always || (signatureRequirement == SignatureRequirement.AfterVerifyResponse && VerifyResponseReceived))
			{
				ulong ToFlic_PacketCounter2 = 0x01;
				byte[] toSign = new List<byte>()
						.Concat(BitConverter.GetBytes(ToButton_PacketCounter))
						.Concat(BitConverter.GetBytes(ToFlic_PacketCounter2))
						.Concat(new byte[] { opcode })
						.Concat(data).ToArray();
				Chaskey chaskey = new Chaskey(Session_Key, 16);
				var sig = chaskey.Compute(toSign);
				message = message.Concat(sig.Take(5));
				ToButton_PacketCounter++;
			}

			byte[] bytes = message.ToArray();
			TxRx?.TxBytes(bytes, Session_HeaderByte);
		}

		/// <summary>
		/// Resetting the timestamp lets the next low-battery reading notify at once.
		/// </summary>
		private void VehicleState_LogonStatusChanged(object sender, (bool IsOperating, VehicleState.BaseLogonStatuses DriverLogonStatus, int DalvaRixId) e)
		{
			LastLowBatteryNotification_Utc = DateTime.MinValue;
		}

		// ReSharper disable once ParameterHidesMember
		protected void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
		{
		}

		// ReSharper disable once InconsistentNaming
		private void ConfigurationSettings_ConfigSetAdded(object sender, VehicleModuleType vehicleModuleType)
		{
		}

		/// <summary>
		/// Zeroes the session key and forgets stored pairing data, so StartSession will take the
		/// full-verify path.
		/// </summary>
		private void ClearStoredPairingKeys()
		{
			Array.Clear(Session_Key, 0, Session_Key.Length);
			PairingIdAndKey = Array.Empty<byte>();
			AppState.Storage.SetFlic2PairingIdAndKey(AddressName, null);
		}

		private void SaveEventCount(byte[] event_count)
		{
			AppState.Storage.SetFlic2EventCount(AddressName, event_count);
		}

		/// <summary>
		/// Requests the battery level as a probe; if no verified packet has arrived within 60 s
		/// after 5 s, it probes once more before giving up.
		/// </summary>
		private async void WatchdogTimer_Tick()
		{
			RequestBatteryLevel();
			await Task.Delay(5000);
			if ((DateTime.UtcNow - WatchdogPat_Utc).TotalMilliseconds > WatchdogAlert_ms)
			{
				RequestBatteryLevel();
				await Task.Delay(5000);
				if ((DateTime.UtcNow - WatchdogPat_Utc).TotalMilliseconds > WatchdogAlert_ms)
				{
					Logger.LogInformation(EventName, "Watchdog tripped");
					// Notifies only on a change from verified, so repeated ticks while
					// disconnected stay silent.
					if (IsVerified)
					{
						AppState.Messages.DisplayImmediateNotification(DeviceName + " - " + AppState.Language.Disconnected, AppState.Language.Your_Flic2_alarm_button_is_disconnected, -1, PriorityMessageType.Cross);
					}
					IsVerified = false;
				}
			}
		}
  }
}
