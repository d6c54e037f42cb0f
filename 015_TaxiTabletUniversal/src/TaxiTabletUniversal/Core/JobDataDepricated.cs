/*
 * Holds the data for one taxi job, is saved and restored with DataContract serialization, and
 * keeps a price-on-completion (POC) template in step with the meter and fixed-price figures. The
 * constructor and OnDeserialized both call ExtractJobPacket. It parses the stored packet bytes
 * into JobPacket, links each job location to its saved JobLocationState, resets per-account and
 * RCCI state when the packet changes, and picks a POC template. Setting MeterFareData,
 * AutomatedToll or POCTemplate pushes values into the template's special fields. Fixed prices and
 * meter figures share the flagfall and fare fields.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
	/// <summary>
	/// One job's state, from offer through meter-on and meter-off to payment. Members marked
	/// DataMember are saved; IgnoreDataMember members live only for the session and are rebuilt
	/// from JobPacketData after loading.
	/// </summary>
	[DebuggerDisplay("#{JobNumber} status:{JobStatus}")]
	[DataContract]
	public class JobDataDepricated
	{   // ********** Serialized data members **********

		/// <summary>
		/// Highest extras amount seen in any MeterFareData, in cents. It is only raised, never
		/// lowered, and MaximumExtrasDateTime records when it last rose.
		/// </summary>
		[DataMember] public decimal MaximumExtrasCents;

		/// <summary>
		/// Positive only for street hails. The constructor's default of int.MinValue, or zero,
		/// makes the job a dispatched booking.
		/// </summary>
		[DataMember] public int StreetHailRef { get; private set; }
		//	Offer retain
		[DataMember] public DateTime JobReceivedDateTime { get; set; }
		[DataMember] public DateTime JobArriveDateTime { get; set; }
		[DataMember] public DateTime JobAcceptedDateTime_Utc { get; set; } = DateTime.MinValue;
		[DataMember] public DateTime JobUpdatedDateTimeUtc { get; private set; } = DateTime.MinValue;
		[DataMember] public double JobReceivedOdometerMeters { get; private set; }
		[DataMember] public double JobAcceptedOdometer { get; set; } = -1d;
		[DataMember] public double JobDistanceFromExternalOdometer { get; set; } = -1d;
		[DataMember] public short PlottedAreaNumberBeforeJob { get; private set; }
		[DataMember] public JobStatusType JobStatus { get; set; }
		[DataMember] public bool IsMeterOnAckReceived { get; set; }
		[DataMember] public bool IsMeterOffAckReceived { get; set; }
		[DataMember] public bool IsPriceAckReceived { get; set; }
		[DataMember] public bool IsLostOrNoMeterOn { get; set; }
		[DataMember] public bool IsLostOrNoMeterOff { get; set; }

		//	Meter retain
		[DataMember] public MeterStartType MeterStartMethod { get; set; }
		/// <summary>
		/// IsMeterStarted is true once this is later than DateTime.MinValue.
		/// </summary>
		[DataMember] public DateTime MeterOnDateTime { get; set; }
		[DataMember] public DateTime JobDepartDateTime { get; set; }
		[DataMember] public DateTime MeterOffDateTime { get; set; }
		[DataMember] public int MeterSuppliedTariff { get; set; }
		[DataMember] public double MeterOnOdometerReading { get; set; }
		[DataMember] public double MeterOffOdometerReading { get; set; }

		[DataMember] public DateTime MaximumExtrasDateTime { get; set; } = DateTime.MinValue;

		[DataMember] public GPSLocation JobAcceptedLocation { get; set; }
		[DataMember] public GPSLocation MeterOnLocation { get; set; }
		[DataMember] public GPSLocation MeterOffLocation { get; set; }

		/// <summary>
		/// Using property lets us ensure the POC is updated when set.
		/// </summary>
		[DataMember]
		public MeterFares MeterFareData
		{

			get { return _MeterFareData;  }
			set 
			{
				// A null value is ignored, so the previous fare data stays in place.
				if (value != null)
				{
					_MeterFareData = value;
					// For fixed-price jobs the template keeps the fixed price and the meter
					// figures are not copied in.
					if (!IsFixedPrice)
					{
						SetPOCMeterValues();
					}
					
					// Example: the maximum is 0 and the meter reports 250 cents of extras, so the
					// maximum becomes 250 with the current time. A later reading of 200 leaves
					// both unchanged.
					if (MaximumExtrasCents < _MeterFareData.ExtrasCents)
					{
						MaximumExtrasCents = _MeterFareData.ExtrasCents;
						MaximumExtrasDateTime = DateTime.Now;

					}
				}
			}
		}
		private MeterFares _MeterFareData;

		/// <summary>
		/// Using property lets us ensure the POC is updated when set.
		/// </summary>
		[DataMember]
		public decimal AutomatedToll
		{
			get { return _AutomatedToll; }
			set
			{
				// Setting the same value again does nothing. A new value goes to the POC "toll"
				// field and, in cents for the current culture, to the meter fare data.
				if (_AutomatedToll != value) 
				{
					_AutomatedToll = value;
					if (POCTemplate?.GetFieldBySpecialID("toll") is CurrencyField tollField)
						tollField.Value = value;
					if (MeterFareData != null)
						MeterFareData.TollCents = Money.DecimalToCents(value, AppState.CurrentCulture);
				}
			}
		}
	   
		//	Financial retain
		[DataMember] public List<AccountPaymentDetails> FinalizedAccounts { get; private set; }
		[DataMember] public List<CreditCardData> FinalizedCreditCards { get; private set; }
		[DataMember] public List<CashPaymentDetails> CashPayments { get; private set; }
		[DataMember] public List<SubsidyPaymentDetails> SubsidyPayments { get; private set; }
		[DataMember] public string DriverAddedAccountNumber { get; private set; }
		[DataMember] public List<TollEvent> TollEvents { get; private set; }

		[DataMember] public List<LevyInfo> AutomaticLevies { get; private set; }

		//	Backup of the original job packet
		[DataMember(Order = 1)] public byte[] JobPacketData { get; private set; }

		//	Backup of the POC template
		[DataMember(Order = 2)]
		protected string POCTemplateFullXml
		{
			get
			{
				// Serializes the template state without formatting, or gives an empty string when
				// there is no template.
				var v = POCTemplate?.GetState(true).ToString(SaveOptions.DisableFormatting) ?? "";
				return v;
			}

			set
			{
				// Blank text leaves the template unchanged. DataContractSerializer reads members
				// with an Order after all members without one, so JobStatus, used through
				// IsComplete, is already restored here.
				if (!string.IsNullOrWhiteSpace(value))
				{
					try
					{
						var doc = XDocument.Parse(value);

						// The template is rebuilt through the manager from the saved state, rather
						// than looked up by ID, so values entered during the job come back.
						POCTemplate = AppState.ConfigModules.PriceOnCompletionTemplateManager.CreateFromState(doc, IsComplete);

					}
					catch (Exception ex)
					{
						// A parse or rebuild failure is logged and not rethrown, so the rest of
						// the job still loads. ExtractJobPacket will then load a fresh template by
						// the packet's template ID.
						AppState.Logger.Log(LogType.Exception, "Error Parsing JobData.POCTemplateFullXml:" + ex.ToString());
					}
				}
			}
		}

		//	Job acknowledgement checks
		[DataMember] public bool SentJobAcceptBreach { get; set; }
		[DataMember] public bool SentJobApproachBreach { get; set; }
		[DataMember] public decimal DriverFixedPrice { get; set; }

		//	Count the number of attempts made to verify the users RCCI entry.
		[DataMember] public int RcciFailedVerificationAttempts { get; set; }
		[DataMember] public bool IsRcciSecurityCodeVerifiedByUser { get; set; }

		/// <summary>
		/// Keyed by JobLegIndex. ExtractJobPacket keeps one entry for each location in the current
		/// packet.
		/// </summary>
		[DataMember] public Dictionary<int, JobLocationState> JobLocationStates { get; private set; }
		
		[DataMember] public Dictionary<string, RideShare> OnboardRideShares { get; private set; }
		[DataMember] public List<RideShare> FinalizedRideShares { get; private set; }

		/// <summary>
		/// The property turns null into an empty string.
		/// </summary>
		private string _PayingRideShareId = "";
        [IgnoreDataMember]
        public string PayingRideShareId { get => _PayingRideShareId; set => _PayingRideShareId = value ?? ""; }

		[IgnoreDataMember] public decimal ExtrasChangeCents { get; set; }
		/// <summary>
		/// ExtrasChangeCents turned into currency for the current culture.
		/// </summary>
		[IgnoreDataMember] public decimal ExtrasChange { get { return Money.DecimalFromCents(ExtrasChangeCents, AppState.CurrentCulture); } }

		[IgnoreDataMember] public bool IsFareCancellationInitiated { get; set; }
		[IgnoreDataMember] public bool IsEnableBillingInitiated { get; set; }
		[IgnoreDataMember] public AccountPaymentDetails PendingAccount { get; private set; }
		[IgnoreDataMember] public CreditCardData PendingCreditCard { get; private set; }
		[IgnoreDataMember] public DateTime JobOfferBackgroundReject_Utc { get; set; } = DateTime.MaxValue;

		//  Last time a Full Particulars DoRequest was sent - This is to throttle requests to prevent platform performance degradation
		public DateTime LastFullDetailRequestDateTimeUTC { get; set; } = DateTime.MinValue;

		// A session memory of 'JobPacketData' to prevent reparsing by all of the Detail viewer states
		[IgnoreDataMember] public JobPacket JobPacket  { get; private set; }

		/// <summary>
		/// The POC Template for the job. This can change over the life of the job.
		/// </summary>
		[IgnoreDataMember]
		public Template POCTemplate
		{
			get { return _POCTemplate; }
			private set
			{
				// Null is ignored, so an existing template is never cleared through this setter.
				if (value != null)
				{
					_POCTemplate = value;
					// Each new template starts from the job's price: the fixed price if there is
					// one, otherwise the current meter figures.
					if (IsFixedPrice)
					{
						SetFixedPriceOnPOC(FixedPrice);
					}
					else
					{
						SetPOCMeterValues();
					}
				}
			}
		}



		[IgnoreDataMember]
		public decimal POCTipTotal
		{
			get 
			{
				decimal retVal = 0;

				// Stays 0 when there is no template or no "tip" special field.
				POCTemplate?.TryGetSpecialFieldValue("tip", out retVal);

				return retVal;
			}

			private set
			{
				var POCTemp = POCTemplate;

				if (POCTemp != null)
				{
					// A direct "eptip" currency field takes the amount. Otherwise the amount is
					// written only when both the "tipopt" selector and the "othertip" field exist,
					// with the selector switched to the other-tip option.
					if (POCTemp["eptip"] is CurrencyField field)
						@field.Value = value;
					else
					{
						if (POCTemp["tipopt"] is NumberSelectField numsel)
						{
							if (POCTemp["othertip"] is CurrencyField otipField)
							{
								numsel.Value = 99; // Other Tip option
								otipField.Value = value;
							}
						}
					}
				}
			}
		}

		[IgnoreDataMember]
		public int TurnByTurnDistanceToPickup_m { get; set; } = 0;

		[IgnoreDataMember]
		public int TurnByTurnDistanceToPickup_sec { get; set; } = 0;

		[IgnoreDataMember] public List<LocationEventMessage> LocationEventMessages { get; private set; }
		[IgnoreDataMember] public string JobCount { get; set; }
		[IgnoreDataMember] public bool JobOfferExtended { get; set; }

		[IgnoreDataMember]
		public int LastActiveJobIndex
		{
			get
			{
				// Last location not flagged IsNoJob, or -1 when every location is. JobPacket must
				// already be parsed.
				var JobLegs = JobPacket.JobLocations.Where(jl => !jl.IsNoJob);
				var JobLeg = JobLegs?.LastOrDefault();
				return JobLeg != null ? JobLeg.JobLegIndex : -1;
			}
		}
		public bool ShownNavigationToPickup { get; set; } = false;
		public bool ShownNavigationToRestOfLocations { get; set; } = false;

		/// <summary>
		/// Last destination leg, or null when the packet has none. The members below that use it
		/// fall back to defaults on null.
		/// </summary>
		public JobLocation LastDropoffLocation => JobPacket.JobLocations.Where(x => x.IsDestination).LastOrDefault();

		public JobLocation FirstPickupLocation => JobPacket.JobLocations.Where(x => x.IsPickup).FirstOrDefault();

		public List<JobLocation> PickupLocations => JobPacket.JobLocations.Where(x => x.IsPickup).ToList();

		public bool ShowDestinationImmediately { get { return JobPacket.IsShowDestinationImmediately; } }
		/// <summary>
		/// Needs both the packet's show-immediately flag and an actual destination leg.
		/// </summary>
		public bool ShowDestination { get { return ShowDestinationImmediately && LastDropoffLocation != null; } }
		/// <summary>
		/// True if JobOfferShowDestinationSuburb bit is true and JobLocation exists.
		/// </summary>
		public bool JobOfferShowDestSuburb { get { return JobPacket.IsJobOfferShowDestinationSuburb && LastDropoffLocation != null; } }
		/// <summary>
		/// Empty unless the destination suburb may be shown and the leg has a suburb.
		/// </summary>
		public string JobOfferLastDropoffLocationSuburb { get { return JobOfferShowDestSuburb ? LastDropoffLocation?.Suburb ?? "" : ""; } }

		public string LastDropoffLocationLegNumberText { get { return LastDropoffLocation?.JobLegNumber ?? ""; } }
		/// <summary>
		/// This returns a Culour for use in colourising a Job Leg Button. It's not to do with CABMAP.
		/// </summary>
		public Color LastDropoffLocationButtonColor
		{
			get
			{
				// Brand blue when there is no destination leg.
				Color retVal = BaseViewModel.Color_BrandBlue;

				if ( LastDropoffLocation!= null)
					 retVal = LastDropoffLocation.ButtonColor;

				return retVal;
			}
		}
		public string LastDropoffLocationDropoffTypeText { get { return LastDropoffLocation == null ? "Dropoff" : LastDropoffLocation.PickupDropoffType; } }
		public bool ShowPickupLocationOnMap { get { return JobPacket.IsJobOfferShowPickupLocationMap; } }

		public bool IsMeterStarted => MeterOnDateTime > DateTime.MinValue;
		public bool IsBaseFixedPrice => JobPacket?.IsBaseFixedPrice ?? false;
		public bool IsDriverFixedPrice => DriverFixedPrice > 0;
		/// <summary>
		/// A fixed price from the booking or one entered by the driver both count. FixedPrice picks
		/// which amount applies.
		/// </summary>
		public bool IsFixedPrice => IsBaseFixedPrice || IsDriverFixedPrice;
		public bool IsThisJobOnBoard => IsOnOffer || IsAcceptedButNotPickedUp || IsPickedUp;
		public bool IsOnOffer => JobStatus == JobStatusType.OnOffer;
		public bool IsAcceptedButNotPickedUp => JobStatus == JobStatusType.Accepted;
		public bool IsPickedUp => JobStatus == JobStatusType.PickedUp;

		/// <summary>
		/// Returns first pickup location.
		/// </summary>
		public JobLocation PickupLocation => FirstPickupLocation;

		/// <summary>
		/// Cached copy of CurrentAccessJobLocation's leg index, -1 when none. It is only refreshed
		/// by UpdateCurrentAccessJobLegIndex.
		/// </summary>
		public int CurrentAccessJobLegIndex { get; set; } = -1;

		/// <summary>
		/// Computes and returns first non-performed and non-jobless job location, or null if all locations are performed.
		/// </summary>
		public JobLocation CurrentAccessJobLocation => JobPacket.JobLocations.FirstOrDefault(x => !x.IsPerformed && !x.IsNoJob);

		/// <summary>
		/// The driver's price wins. Driver 45 with a booking price of 40 gives 45. Driver 0 on a
		/// fixed booking of 40 gives 40. With neither, it gives 0.
		/// </summary>
		public decimal FixedPrice => IsDriverFixedPrice ? DriverFixedPrice : (IsBaseFixedPrice ? JobPacket.BasePrice : 0);

		public bool IsStreetHail   => StreetHailRef > 0;
		public bool IsDispatchedBooking => !IsStreetHail;
		
		public bool IsComplete => JobStatus == JobStatusType.Completed;

        /// <summary>
        /// DataContractSerializer skips constructors, and this dictionary is not a data member, so
        /// it is created before the members are read.
        /// </summary>
        [OnDeserializing]
		public void OnDeserializing(StreamingContext context)
		{
			AccountCardSwipes = new ConcurrentDictionary<byte, CardSwipeRecord>();
		}

		/// <summary>
		/// Lists missing from the saved data are created first, because ExtractJobPacket reads
		/// JobLocationStates. The driver fixed-price checks are applied only to jobs still on
		/// offer, accepted or picked up.
		/// </summary>
		[OnDeserialized]
		public void OnDeserialized(StreamingContext context)
		{
			InitializeCollections();

			ExtractJobPacket(IsThisJobOnBoard);
		}

		//	Monitors if a CardSwipe event has already been catered to
		private ConcurrentDictionary<byte, CardSwipeRecord> AccountCardSwipes;
		private Template _POCTemplate;

		private ConcurrentQueue<decimal> _SplitPayments;

		private decimal _PendingRequestedTip = 0M;

		private decimal _AutomatedToll = 0M;

		/// <summary>
		/// Creates only the collections that are null, so contents that were already loaded stay
		/// intact and repeated calls do no harm.
		/// </summary>
		private void InitializeCollections()
		{
			if (AccountCardSwipes == null)
				AccountCardSwipes = new ConcurrentDictionary<byte, CardSwipeRecord>();
			if (FinalizedAccounts == null)
				FinalizedAccounts = new List<AccountPaymentDetails>();
			if (FinalizedCreditCards == null)
				FinalizedCreditCards = new List<CreditCardData>();
			if (CashPayments == null)
				CashPayments = new List<CashPaymentDetails>();
			if (SubsidyPayments == null)
				SubsidyPayments = new List<SubsidyPaymentDetails>();
			if (TollEvents == null)
				TollEvents = new List<TollEvent>();
			if (AutomaticLevies == null)
				AutomaticLevies = new List<LevyInfo>();
			if (LocationEventMessages == null)
				LocationEventMessages = new List<LocationEventMessage>();
			if (JobLocationStates == null)
				JobLocationStates = new Dictionary<int, JobLocationState>();
			if (OnboardRideShares == null)
				OnboardRideShares = new Dictionary<string, RideShare>();
			if (FinalizedRideShares == null)
				FinalizedRideShares = new List<RideShare>();
		}

		/// <summary>
		/// Records when and at what odometer reading the job arrived, then parses the packet as an
		/// active job.
		/// </summary>
		public JobDataDepricated(byte[] jobPacketData, short plottedAreaNumberBeforeJob, int streetHailRef = int.MinValue)
		{
			InitializeCollections();

			JobReceivedDateTime = DateTime.Now;
			JobArriveDateTime = JobReceivedDateTime;
			JobReceivedOdometerMeters = AppState.Location.OdometerMeters;
			PlottedAreaNumberBeforeJob = plottedAreaNumberBeforeJob;

			StreetHailRef = streetHailRef;
			JobPacketData = jobPacketData;

			ExtractJobPacket(true);
		}

		/// <summary>
		/// Parses and initializes the job packet and related state, such as POC template).
		/// </summary>
		private void ExtractJobPacket(bool isJobActive)
		{
			// Captures the previous packet's account and RCCI values before JobPacket is replaced.
			// On the first call there is no packet, so each is "".
			var jp_AccountNumber = JobPacket?.AccountNumber ?? "";
			var jp_RCCIToken = JobPacket?.RCCIToken ?? "";
			var jp_RCCISecurityCode = JobPacket?.RCCISecurityCode ?? "";
			
			// A fresh packet is parsed from the stored bytes on every call. This session copy
			// saves the detail views from parsing again.
			JobPacket = PacketFactory.Instance.CreatePacket<JobPacket>();
			JobPacket.TryParse(new JobData(), JobPacketData);

			{
				// PP-305: Ensure there's a one to one mapping with the JobLocation and JobLocationStates collections
				var jls = JobLocationStates.Count; var jlp = JobPacket.JobLocations.Count;
				// Drops the states with keys at or above the packet's location count. Example:
				// five states keyed 0 to 4 and a packet with three locations removes keys 3 and 4.
				for (; jlp < jls; jlp++)
					JobLocationStates.Remove(jlp);
			}
			// A packet with no pickup leg leaves the phone number disabled until the meter starts.
			// Once the meter has started, every leg enables the customer phone number whatever the
			// setting says.
			var forceEditable = IsMeterStarted || (FirstPickupLocation != null && AppState.ConfigModules.VehicleSettings.JobSettings.CanPhoneNumberBeShown(FirstPickupLocation.LocationMIF));

			// Update the values in tne JobLocation objects
			foreach (var jl in JobPacket.JobLocations)
			{ 
				jl.IsCustomerPhoneNumberEnabled = forceEditable;

				// Associate the JobLocation with its JobLocationState
				if (!JobLocationStates.TryGetValue(jl.JobLegIndex, out var jls))
					JobLocationStates[jl.JobLegIndex] = jls = new JobLocationState();

				// Reuses the saved state for the leg index, creating one if needed, so per-leg
				// progress survives an updated packet or a reload.
				jl.LocationState = jls;
			}

			// A changed RCCI token or security code starts the failed-verification count again.
			if (jp_RCCIToken != JobPacket.RCCIToken || jp_RCCISecurityCode != JobPacket.RCCISecurityCode)
				RcciFailedVerificationAttempts = 0;
			
			// Clear out the Pending Account Swipe
			if (jp_AccountNumber != JobPacket.AccountNumber)
			{
				// A new account number means any pending account swipe and recorded card swipes
				// belong to the old account.
				PendingAccount = null;
				POCTemplate = null;
				AccountCardSwipes?.Clear();
			}

			if (JobPacket.HasLocationEventMessages)
				PopulateLocationEventMessages(JobPacket.LocationEventsMessageListID);

			// For a fixed-price booking, a driver price is kept only if the meter settings allow
			// it there. On other dispatched bookings it needs the standard-booking setting. Street
			// hails keep it.
			if (isJobActive)// 20200218 - Don't mess with this for historic jobs
			{
				if (IsBaseFixedPrice)
				{
					if (!AppState.ConfigModules.VehicleSettings.MeterSettings
							                                    .IsDriverFixedPriceAllowedOnFixedPriceBookings)
						DriverFixedPrice = 0;
				}
				else if (IsDispatchedBooking && !AppState.ConfigModules.VehicleSettings.MeterSettings
																	.IsDriverFixedPriceAllowedOnStandardBookings)
					DriverFixedPrice = 0;
			}

			// A template that was restored from the saved XML or already set is kept. Otherwise
			// one is loaded by the packet's template ID.
			if (POCTemplate == null)
				SetPOCTemplate(JobPacket.POCTemplateID);
			// This is repeated here because DriverFixedPrice may have just been cleared, and an
			// existing template gets no setter call.
			if (IsFixedPrice)
				SetFixedPriceOnPOC(FixedPrice);

			UpdateCurrentAccessJobLegIndex();
		}


		private void PopulateLocationEventMessages(byte locationEventsMessageListID)
		{
		}
		/// <summary>
		/// An unknown ID, or an entry that is not a Template, leaves the template unchanged.
		/// </summary>
		private void SetPOCTemplate(string POCTemplateID)
		{
			// Clone the POC so it's un-corrupted in the manager
			if (AppState.ConfigModules.PriceOnCompletionTemplateManager[POCTemplateID] is Template template)
			{
				var POCTemplate = template.CloneTemplate();
				// Assigning through the property fills the clone with the fixed price or the meter
				// values.
				this.POCTemplate = POCTemplate;
			}
		}


		/// <summary>
		/// Marks the template as fixed price and locks the price fields unless the packet says the
		/// fixed price may be edited.
		/// </summary>
		private void SetFixedPriceOnPOC(decimal fixedPrice)
		{
			var POCTemplate = this.POCTemplate;
			if (POCTemplate != null) 
			{
				POCTemplate.IsFixedPrice = true;

				bool haveflag = false;
				// Set the flagfall to the fixed price value, so that the driver can edit if need be...
				if (POCTemplate.GetFieldBySpecialID("flagfall") is CurrencyField flagFallField)
				{
					haveflag = true;
					flagFallField.IsRuntimeDisabled = !JobPacket.IsFixedPriceEditable;
					flagFallField.Value = fixedPrice;
				}

				// Set the fare to the fixed price value, too
				if (POCTemplate.GetFieldBySpecialID("fare") is CurrencyField fareField)
				{
					fareField.IsRuntimeDisabled = !JobPacket.IsFixedPriceEditable;
					// With a flagfall field, the fare is zeroed so the price is not counted twice.
					// For a fixed price of 50 the flagfall is 50 and the fare is 0, and without a
					// flagfall field the fare is 50.
					fareField.Value = haveflag ? 0 : fixedPrice;
				}
			}
		}

		/// <summary>
		/// Call again after a leg's performed state changes, so the cached index matches.
		/// </summary>
		public void UpdateCurrentAccessJobLegIndex()
		{
			var CurrentAccessJobLoc = CurrentAccessJobLocation;
			if (CurrentAccessJobLoc != null)
				CurrentAccessJobLegIndex = CurrentAccessJobLoc.JobLegIndex;
			else
				CurrentAccessJobLegIndex = -1;
		}

		/// <summary>
		/// Needs both a template and meter fare data. On fixed-price jobs only the editable and
		/// hidden flags are updated, and the price values are left as they are.
		/// </summary>
		private void SetPOCMeterValues()
		{
			var POCTemplate = this.POCTemplate;
			if (POCTemplate != null)
			{
				var MeterFareData = this.MeterFareData;
				if (MeterFareData != null)
				{
					if (POCTemplate.GetFieldBySpecialID("flagfall") is CurrencyField flagFallField)
					{
						flagFallField.IsRuntimeDisabled = !JobPacket.IsFixedPriceEditable;
						if (!IsFixedPrice)
							flagFallField.Value = MeterFareData.FlagFall;
						// A zero flagfall is hidden. This also applies to a fixed price held in
						// the flagfall.
						flagFallField.IsHidden = flagFallField.Value == 0.00M;
					}

					if (POCTemplate.GetFieldBySpecialID("fare") is CurrencyField fareField)
					{
						fareField.IsRuntimeDisabled = !JobPacket.IsFixedPriceEditable; ;
						if (!IsFixedPrice)
							fareField.Value = MeterFareData.Fare;
					}

					if (POCTemplate.GetFieldBySpecialID("extras") is CurrencyField extrasField)
					{
						if (!IsFixedPrice)
							extrasField.Value = MeterFareData.Extras;
					}

					if (POCTemplate.GetFieldBySpecialID("toll") is CurrencyField tollField)
					{
						// An automated toll wins over the meter's toll figure, which is copied
						// only when it is not zero.
						if (!IsFixedPrice && this.AutomatedToll == 0.00M)
						{
							if (MeterFareData.Tolls != 0)
								tollField.Value = MeterFareData.Tolls;
						}
					}

					// Taxes and the waiting-time charge follow the meter figures only for metered
					// jobs.
					if (POCTemplate.GetFieldBySpecialID("taxes") is CurrencyField taxesField)
					{
						if (!IsFixedPrice)
							taxesField.Value = MeterFareData.Tax;
					}

					if (POCTemplate.GetFieldBySpecialID("waitingtimecharge") is CurrencyField waitingTimeChargeField)
					{
						if (!IsFixedPrice)
							waitingTimeChargeField.Value = MeterFareData.WaitingTimeContribution;
					}

				}
			}
		}
	}
}
