using System;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Processes the Vehicle Plot Settings module configuration bytes
	/// </summary>
    public class VehiclePlotSettings : BaseVehicleSetting
    {
        #region PBActions
        /// <summary>
        /// Flag: Will the system automatically move a radio Unit to the bottom of the rank after that unit meter during a radio job (only applies if your 'On' area is a physical arena)
        /// Flag: Enable the Unit control of autobid feature that drivers can turn on and off via the driver's menu
        /// Flag: AutoPlotPhysicalAreaAfterMeterOff If Unit meters off a job and the Unit doesn't take an automatic radio job then auto plot them into the physical area
        /// Flag: EnablePriorityPlot If units must have a minimum amount of driver points to be allowed a priority plot
        /// Flag: HidePlotAreaButton - The command to plot a driver to a real physical Area will be hidden
        /// Flag: HidePlotRankButton- The command to plot a driver to a taxi rank will be hidden
        /// Flag:  Allow Plot With Street Hail On Board - Allow a Unit to be plotted when he has an on board street hail passenger
        /// Flag:  Reject Penalty If Meter Is Started Upon Job Offer - If enabled, the reject penalty will be applied if the driver starts their meter after getting a job offer instead the standard Reject Penalty Time setting
        /// Flag:  Short Job Reward To Plotted Area - On a Meter Off, if the journey distance is less than the Minimum Journey Dist. setting and the time since arrival is less than the Short Job Reward Plot Window (in minutes), the Unit will be plotted at the front of the Plotted Area
        /// Flag:  Short Job Reward To Metered On Area - On a Meter Off, if the journey distance is less than the Minimum Journey Dist. setting and the time since arrival is less than the Short Job Reward Plot Window (in minutes), the Unit will be plotted at the front of the Metered On Area
        /// Flag:  DisableAutoPlot On Change Of Area - Disable the automatic plotting to meter on area on change of area
        /// Flag:  Hide Vacant Time - Hides the vacant time button and does not show vacant time in statistics report
        /// Flag:  Enable Soon To Clear - Enable drivers to go into soon to clear mode and accept preference jobs
        /// Flag:  Enable Unrestricted Forward Plot - Allow units with greater than a specified time to bypass vehicle spacing in a rank or restricted area (normal spacing rules apply within surrounding wide areas)
        /// Flag:  Soon to clear Meter On Area Allow Change Of Area - Allow the driver to select the area to meter on whilst in soon to clear mode. If disabled the driver will be metered on the physical area where they are located.
        /// Flag:  Plot Settings B Present - Read the additional Plot Setting Flags
        /// </summary>
        [Flags]
        public enum Flag : Int32
        {
            None = 0,
            RankPlottedVehiclesDoNotAutomaticallyRequestGPSJobs = 0x01,
            AutomaticallyMakeUnitGPSAvailableAfterMeterOff = 0x02,
            DriversMustConfirmPlot = 0x04,
            EnableAreaReplotTimeLimit = 0x08,
            EnableOnHoldFeatureInUnit = 0x10,
            WidePlottedCarsNotSuitableForPlottedJobs = 0x20,
            EnableDriverControlOfAutoBidfeature = 0x40,
            ShowCarConditionsInFront = 0x80,
            AutoPlotPhysicalAreaAfterMeterOff = 0x100,	// If Unit meters off a job and the Unit doesn't take an automatic radio job then auto plot them into the physical area.
            EnablePriorityPlotWithsufficientDriverPoints = 0x200,	// Defines if Units must have a  minimum amount of driver points to be allowed a priority plot.
            HidePlotAreaButton = 0x400,                     // The command to plot a driver to a real physical Area will be hidden
            HidePlotRankButton = 0x800,                     //The command to plot a driver to a taxi rank will be hidden
            AllowPlotWithStreetHailOnBoard = 0x1000,        //Allow Units with street hail jobs allocated to them to be plotted 
            AllowManualOnApproach = 0x2000,                 //Old Offer on approach Setting - This flag selects whether drivers can manually accept approaches if they wish
            AutomaticRadioJobOnApproach = 0x4000,           //Old Offer on approach Setting - This flag selects whether the server should automatically select a job for a driver on approach.
            RankAutoplot = 0x8000,                          //Old Offer on approach Setting - This flag enables the new ranking autoplot feature. This works alongside the rank jobs flag in the main FeatureFlags field.
            DynamicAutoPlotListUpdate = 0x10000,            //Old Offer on approach Setting - This flag causes the autoplot list to update whenever a new job offer or a new job allocation is made.
            EnableRejectPenaltyIfMeterIsStartedUponJobOffer = 0x20000,	// If enabled, the reject penalty will be applied if the driver starts their meter after getting a job offer instead the standard Reject Penalty Time setting
            ShortJobRewardToPlottedArea = 0x40000,          // On a Meter Off, if the journey distance is less than the Minimum Journey Dist. setting and the time since arrival is less than the Short Job Reward Plot Window (in minutes), the Unit will be plotted at the front of the Plotted Area
            ShortJobRewardToMeterOnArea = 0x80000,          // On a Meter Off, if the journey distance is less than the Minimum Journey Dist. setting and the time since arrival is less than the Short Job Reward Plot Window (in minutes), the Unit will be plotted at the front of the Metered On Area
            DisableAutoPlotOnChangeOfArea = 0x100000,       // disable the automatic plotting to meter on area on change of area. 
            HideVacantTime = 0x200000,                      // hides the vacant time button and does not calculate or add to the vacant time total
            EnableSoonToClear = 0x400000,                   // Enable the soon to clear feature of this vehicle. This enables a driver to complete the current job and receive preference jobs that will complete before they clear. 
            EnableUnrestrictedForwardPlot = 0x800000,       // Allow units with greater than a specified time to bypass vehicle spacing in a rank or restricted area (normal spacing rules apply within surrounding wide areas).
            SoonToClearMeterOnAllowChangeArea = 0x1000000,  // Allows the driver to select the 'on' area they wish to be moved into once the currently allocated job completes. If disabled, the driver will be metered into the physical area they are currently present in.
            PlotSettingsBFlagPresent = 0x8000000,           // New Plot setting flag B is present
        }

        /// <summary>
        /// Flag for Plot settings B
        /// </summary>
        public enum FlagB : Int32
        {
            None = 0,
            PerformMeterOffActionsImmediately = 0x01,  // Perform all meter off actions after ftp time expires or after driver on-job timeout screen
            DisplayStatisticsAfterMeterOffAutoplot = 0x02, // Display simple statistics screen after automatic plot is performed from a meter off
            DoNotDisplayChangeOfAreaMessages = 0x04,   //	Do not display change of area messages to drivers. 
            DisableDefaultAutoPlotOption = 0x08, //Disable the default ranking autoplot option from appearing on the autoplot cycle
            DisableAreaBoundaryAutoPlotOption = 0x10,	//	Disable the area boundary autoplot option from appearing on the autoplot cycle.
            DisableWideOfPlotRestrictionAutoPlotOption = 0x20,	//	Disable the wide of plot restriction autoplot option from appearing on the autoplot cycle.
            DoNotRankAutoPlotIfOffDuty = 0x40, //Prevent a Unit automatically re-plotting to a rank if they go off duty and on duty again.
            RankPlottedVehiclesCannotGoOnHold = 0x80, //Rank Plotted vehicles cannot go on hold
            MaximumDriverPointsPriorityPlotsPresent = 0x100, // Present if the maximum number of driver points' worth of priority plots setting is set to some value and used.
            ShowOffDutyInsteadOfReplotOnAllScreens = 0x200, // Show Off duty instead of Replot on all screens on MDTs. 
        }

        /// <summary>
        /// Enum for meter off action types
        /// </summary>
        public enum MeterOffActionType
        {
            None,
            PlotPhysicalArea,
            MakeGPSAvailable
        }

        public enum ShortJobRewardType
        {
			/// <summary>
			/// Short Job Reward To Plotted Area
			/// </summary>
			PlottedArea,

			/// <summary>
			/// Short Job Reward To Metered On Area
			/// </summary>
			MeterOnArea
        }
        #endregion

		/// <summary>
		/// Flags passed via the module settings.
		/// </summary>
        private MoreFlags _settingFlags;

        private MoreFlags _settingBFlags;

        #region PlotSettings Flags
		/// <summary>
		/// PlotPhysicalArea is tested first and wins when both meter-off flags are set.
		/// </summary>
		public MeterOffActionType MeterOffAction
		{
			get
			{
				if ((PlotSettingsFlags & Flag.AutoPlotPhysicalAreaAfterMeterOff) != 0)
					return MeterOffActionType.PlotPhysicalArea;

				if ((PlotSettingsFlags & Flag.AutomaticallyMakeUnitGPSAvailableAfterMeterOff) !=
				    0)
					return MeterOffActionType.MakeGPSAvailable;

				return MeterOffActionType.None;
			}
		}

		public bool DriverMustConfirmPlot
        {
            get { return ((PlotSettingsFlags & Flag.DriversMustConfirmPlot) != 0); }
        }

		public bool Is_Area_PlotHidden
        {
            get { return (PlotSettingsFlags & Flag.HidePlotAreaButton) != 0; }
        }

		public bool Is_Rank_PlotHidden
        {
            get { return (PlotSettingsFlags & Flag.HidePlotRankButton) != 0; }
        }

		/// <summary>
		/// This is true only when both the area and the rank plot buttons are hidden. If either is
		/// hidden alone, plotting is still offered.
		/// </summary>
		public bool IsPlotHidden
        {
            get { return Is_Area_PlotHidden && Is_Rank_PlotHidden; }
        }

		public bool IsOnHoldEnabled
        {
            get { return (PlotSettingsFlags & Flag.EnableOnHoldFeatureInUnit) != 0; }
        }

		public bool IsSoonToClearEnabled
        {
            get { return (PlotSettingsFlags & Flag.EnableSoonToClear) != 0; }
        }

		/// <summary>
		/// The change-area option counts only when soon-to-clear is itself enabled.
		/// </summary>
		public bool IsSoonToClearChangeAreaAllowed
        {
            get { return IsSoonToClearEnabled && 
					(PlotSettingsFlags & Flag.SoonToClearMeterOnAllowChangeArea) != 0; }
        }
		public int WideAreaPlotTime_Seconds { get; private set; } = 60;	//  Wide areas can use this setting to change how long a section of the area is regarded as 'wide' and therefore keep anyone within that section in that group. 
		public int WideRankPlotTime_Seconds { get; private set; } = 1; //Same as al above but for ranks

        public bool IsUnrestrictedForwardPlotEnabled
        {
            get { return (PlotSettingsFlags & Flag.EnableUnrestrictedForwardPlot) != 0; }
        }

        public bool IsPlotAllowedWithStreetHailOnBoard
        {
            get { return (PlotSettingsFlags & Flag.AllowPlotWithStreetHailOnBoard) != 0; }
        }

		public bool IsPlotSettingsBFlagPresent
        {
            get { return (PlotSettingsFlags & Flag.PlotSettingsBFlagPresent) == Flag.PlotSettingsBFlagPresent; }
        }

		public bool IsHideVacantTime
		{
			get { return (PlotSettingsFlags & Flag.HideVacantTime) == Flag.HideVacantTime; }
		}

        public bool IsRankPlottedVehiclesDoNotAutomaticallyRequestGPSJobs
        {
            get { return (PlotSettingsFlags & Flag.RankPlottedVehiclesDoNotAutomaticallyRequestGPSJobs) ==
                Flag.RankPlottedVehiclesDoNotAutomaticallyRequestGPSJobs; }
        }

        public bool IsEnablePriorityPlotWithSufficientDriverPoints
        {
            get { return (PlotSettingsFlags & Flag.EnablePriorityPlotWithsufficientDriverPoints) ==
                    Flag.EnablePriorityPlotWithsufficientDriverPoints; }
        }

        public bool IsEnableRejectPenaltyIfMeterIsStartedUponJobOffer
        {
            get { return (PlotSettingsFlags & Flag.EnableRejectPenaltyIfMeterIsStartedUponJobOffer) ==
                   Flag.EnableRejectPenaltyIfMeterIsStartedUponJobOffer; }
        }

        public bool IsDisableAutoPlotOnChangeOfArea
        {
            get { return (PlotSettingsFlags & Flag.DisableAutoPlotOnChangeOfArea) ==
                   Flag.DisableAutoPlotOnChangeOfArea; }
        }

        public bool ShowCarConditionsInFront
        {
            get { return (PlotSettingsFlags & Flag.ShowCarConditionsInFront) != 0; }
        }

        #endregion

        #region Plot Settings B Flag
        public bool IsMeterOffActionPerformedImmediately
        {
            get { return (PlotSettingsBFlags & FlagB.PerformMeterOffActionsImmediately) == FlagB.PerformMeterOffActionsImmediately; }
        }

        public bool IsDisplayStatisticsAfterMeterOffAutoplot
        {
            get { return (PlotSettingsBFlags & FlagB.DisplayStatisticsAfterMeterOffAutoplot) == FlagB.DisplayStatisticsAfterMeterOffAutoplot; }
        }

        public bool IsDoNotDisplayChangeOfAreaMessages
        {
            get { return (PlotSettingsBFlags & FlagB.DoNotDisplayChangeOfAreaMessages) == FlagB.DoNotDisplayChangeOfAreaMessages; }
        }

        /// <summary>
        /// custom driver autoplot options 
        /// </summary>
        public bool IsDisableDefaultAutoPlotOption
        {
            get { return (PlotSettingsBFlags & FlagB.DisableDefaultAutoPlotOption) == FlagB.DisableDefaultAutoPlotOption; }
        }

        public bool IsDisableAreaBoundaryAutoPlotOption
        {
            get { return (PlotSettingsBFlags & FlagB.DisableAreaBoundaryAutoPlotOption) == FlagB.DisableAreaBoundaryAutoPlotOption; }
        }

        public bool IsDisableWideOfPlotRestrictionAutoPlotOption
        {
            get { return (PlotSettingsBFlags & FlagB.DisableWideOfPlotRestrictionAutoPlotOption) == FlagB.DisableWideOfPlotRestrictionAutoPlotOption; }
        }

		/// <summary>
        /// Prevent a Unit automatically re-plotting to a rank if they go off duty and on duty again.
        /// </summary>
        public bool DoNotRankAutoPlotIfOffDuty
        {
            get { return (PlotSettingsBFlags & FlagB.DoNotRankAutoPlotIfOffDuty) == FlagB.DoNotRankAutoPlotIfOffDuty; }
        }

        public bool RankPlottedVehiclesCannotGoOnHold
        {
            get { return (PlotSettingsBFlags & FlagB.RankPlottedVehiclesCannotGoOnHold) == FlagB.RankPlottedVehiclesCannotGoOnHold; }
        }

        public bool IsMaximumDriverPointsPriorityPlotsPresent
        {
            get { return (PlotSettingsBFlags & FlagB.MaximumDriverPointsPriorityPlotsPresent) == FlagB.MaximumDriverPointsPriorityPlotsPresent; }
        }

        public bool IsShowOffDutyInsteadOfReplotOnAllScreens
        {
            get { return (PlotSettingsBFlags & FlagB.ShowOffDutyInsteadOfReplotOnAllScreens) == FlagB.ShowOffDutyInsteadOfReplotOnAllScreens; }
        }
		#endregion
		/// <summary>
        /// Gets the settings features available.
        /// </summary>
        public Flag PlotSettingsFlags
        {
            // Null is handled so that these reads return None instead of throwing before any flags
            // exist. For the main flags, only the 32-bit value is used.
            get { return _settingFlags == null ? Flag.None : (Flag)_settingFlags.ToUInt32(); }
        }

        /// <summary>
        /// Gets the settings features available.
        /// </summary>
        public FlagB PlotSettingsBFlags
        {
            // _settingBFlags is null until a parse finds the B flags present, so every B flag
            // property reads false until then.
            get { return _settingBFlags == null ? FlagB.None : (FlagB)_settingBFlags.ToUInt32(); }
        }

		/// <summary>
		/// Sets the plot confirm time.
		/// </summary>
		/// <value>
		/// The plot confirm time in minutes.
		/// </value>
        public int DriverPlotConfirmTimeMins
        {
            get;
            private set;
        }

        /// <summary>
        /// Sets the Area replot time, mins
        /// </summary>
        public int AreaReplotTime_min { get; set; }
        /// <summary>
        /// Method to set standard reject penalty time, mins
        /// </summary>
        public int StandardRejectPenalty { get; set; }
        /// <summary>
        /// Method to set extended penalty time, mins
        /// </summary>
        public int ExtendedRejectPenalty { get; set; }
        /// <summary>
        /// To have the driver become available again in mins after meter off
        /// </summary>
        public int AutoAvailableTime { get; set; }		// time out
        /// <summary>
        /// Gets or sets the maximum number of keypad beeps that are generated when at the
        /// taxi rank
        /// </summary>
        /// <value>
        /// The max keypad beeps.
        /// </value>
		public int MaxKeypadBeeps { get; set; }
        /// <summary>
        /// Gets or sets the driver points required for a priority plot.
        /// </summary>
        public ushort DriverPointsForPriorityPlot { get; set; }
        /// <summary>
        /// Gets or sets the automatic plot on change of area hysteresis time secs.
        /// </summary>
        public int AutoPlotOnChangeOfAreaHysteresisTimeSecs { get; set; }
        /// <summary>
        /// Gets the short job reward plot window_min.
        /// </summary>
        public int ShortJobRewardPlotWindow_min
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the short job reward minimum journey distance in meters.
        /// </summary>
        public int ShortJobRewardMinDistance_Meters
        {
            get; private set;
        }

        /// <summary>
        /// Gets the short job reward logic source. This determines if the short job 
        /// reward will take a driver
        /// to the front of the 'ON' area or the actual plotted area.
        /// </summary>
        public ShortJobRewardType ShortJobRewardAreaLogic
        {
            get
            {
                // The plotted area wins whenever its flag is set. If neither reward flag is set,
                // this still reports MeterOnArea.
                return (PlotSettingsFlags &
                        Flag.ShortJobRewardToPlottedArea) != 0
                    ? ShortJobRewardType.PlottedArea
                    : ShortJobRewardType.MeterOnArea;
            }
        }

        /// <summary>
        /// Diver after available time minutes
        /// </summary>
        public int EnablePlotAfterAvailableTimeMins { get; set; }
        private int _soonToClearWindowMins;
        /// <summary>
        /// Gets the soon to clear window in seconds.
        /// </summary>
        public int SoonToClearWindowSeconds { get { return _soonToClearWindowMins * 60; } }
        private int _unrestrictedForwardPlotWindowMins = 0;
        /// <summary>
        /// Gets the unrestricted forward plot window in seconds.
        /// </summary>
        public int UnrestrictedForwardPlotWindowSeconds { get { return _unrestrictedForwardPlotWindowMins * 60; } }

        /// <summary>
        /// Gets the automatic rank plot stationary time in seconds.
        /// If a standard GPS job is offered this is checked to determine whether the
        /// driver has been stationary for sufficient time for the GPS job to be offered.
        /// </summary>
        public int AutomaticRankPlotStationaryTime_Seconds
        {
            get; private set;
        }

        /// <summary>
        /// Gets the Autoplot Location Logic Exit Distance Threshold
        /// </summary>
        public int AutoPlotAreaExitThreshold_m
        { get; private set; }

        /// <summary>
        /// Gets the maximum driver points priority plots.
        /// </summary>
        public int MaximumDriverPointsPriorityPlots
        {
            // The default of int.MaxValue means there is no cap on priority plots until the module
            // supplies one.
            get; private set;
        } = int.MaxValue;

        public VehiclePlotSettings()
        {
            _settingFlags = new MoreFlags();
        }

        public VehiclePlotSettings(ulong flags)
        {
            _settingFlags = new MoreFlags(flags);
        }

		/// <summary>
		/// Gets a list of available autoplot types for the driver to choose from
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// Applies filtering based on the configuration settings:
		/// FlagB.DisableDefaultAutoPlotOption, 
		/// FlagB.DisableAreaBoundaryAutoPlotOption,
		/// and FlagB.DisableWideOfPlotRestrictionAutoPlotOption.
		/// The availability of each option depends on matching flag states in PlotSettingsBFlags.
		/// </remarks>
		public List<AutoPlotType> GetAvailableAutoPlotTypes()
		{
			// The list starts with every AutoPlotType value, and an option is removed only when
			// its disable flag is set. The flags are read from the application-wide settings in
			// AppState, not from this instance.
			var availableOptions = new List<AutoPlotType>((AutoPlotType[])Enum.GetValues(typeof(AutoPlotType)));

			if (AppState.ConfigModules.VehicleSettings.PlotSettings.IsDisableDefaultAutoPlotOption)
				availableOptions.Remove(AutoPlotType.Default);
			if (AppState.ConfigModules.VehicleSettings.PlotSettings.IsDisableAreaBoundaryAutoPlotOption)
				availableOptions.Remove(AutoPlotType.AreaBoundary);
			if (AppState.ConfigModules.VehicleSettings.PlotSettings.IsDisableWideOfPlotRestrictionAutoPlotOption)
				availableOptions.Remove(AutoPlotType.WideOfPlotRestriction);

			return availableOptions;
		}

		/// <summary>
		/// Parses the specified bytes and determines the configuration settings for the plotting
		/// module configuration.
		/// </summary>
		/// <param name="bytes">The bytes to parse.</param>
		/// <param name="byteIndex">The byte index into the byte array</param>
		/// <param name="moduleSize">Size of the module.</param>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
        {
	        // The start offset is recorded so that the bytes used so far can be compared with
	        // moduleSize. That comparison lets the trailing fields be optional, so shorter modules
	        // from older senders still parse.
	        var moduleOffset = byteIndex;
			// The flags are replaced rather than cleared, so the B flags are the only state left
			// over from an earlier parse when the present bit is now off.
			_settingFlags = new MoreFlags();
            _settingFlags.Parse(bytes, ref byteIndex);
            // The wide area time is sent in minutes and stored in seconds. A byte of 0 is raised
            // to 1 first, so the smallest value is 60 s and the largest is 255 × 60 = 15300 s.
            WideAreaPlotTime_Seconds = Math.Max((byte)1, bytes[byteIndex++])*60;
			//** Changed to max(1, byte) as per VS issue #5388 to fix negative post at area for wideplotareas
            WideRankPlotTime_Seconds = Math.Max(1, (int)bytes[byteIndex++]) * 1;	
            this.DriverPlotConfirmTimeMins = Convert.ToInt32(bytes[byteIndex++]);
            this.AreaReplotTime_min = Convert.ToInt32(bytes[byteIndex++]);
            // Both reject penalties are sent in steps of 15, so a byte of 4 gives 60. The extended
            // penalty uses the same scaling.
            this.StandardRejectPenalty = Convert.ToInt32(bytes[byteIndex++]) * 15;
            this.ExtendedRejectPenalty = Convert.ToInt32(bytes[byteIndex++]) * 15;
            // AutoAvailableTime and the other single-byte fields here are not scaled, so they
            // range from 0 to 255.
            this.AutoAvailableTime = Convert.ToInt32(bytes[byteIndex++]);
            this.MaxKeypadBeeps = Convert.ToInt32(bytes[byteIndex++]);
            this.DriverPointsForPriorityPlot = Convert.ToUInt16(bytes[byteIndex++]);
			this.AutoPlotOnChangeOfAreaHysteresisTimeSecs = Convert.ToInt32(bytes[byteIndex++]);
            // The minimum journey distance is the only 2-byte field in this module. It is read
            // big-endian, so 0x01 0xF4 gives 500 m.
            this.ShortJobRewardMinDistance_Meters = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this.ShortJobRewardMinDistance_Meters |= Convert.ToInt32(bytes[byteIndex++]);
            this.ShortJobRewardPlotWindow_min = Convert.ToInt32(bytes[byteIndex++]);
			this.EnablePlotAfterAvailableTimeMins = bytes[byteIndex++];
            this._soonToClearWindowMins = bytes[byteIndex++];
            this._unrestrictedForwardPlotWindowMins = bytes[byteIndex++];
            //1.16
            AutomaticRankPlotStationaryTime_Seconds = bytes[byteIndex++];

            // The B flags are on the wire only when the main flags set PlotSettingsBFlagPresent.
            // The main flags must therefore be parsed first, and this block must stay before the
            // optional trailing fields.
            if (IsPlotSettingsBFlagPresent)
            {
                _settingBFlags = new MoreFlags();
                _settingBFlags.Parse(bytes, ref byteIndex);
            }

			// Each trailing byte is read only while the module still has bytes left. When it has
			// none, MaximumDriverPointsPriorityPlots keeps int.MaxValue and
			// AutoPlotAreaExitThreshold_m keeps its earlier value.
			if (byteIndex - moduleOffset < moduleSize)
			{
				//VS 8646 - added setting for config module to have the maximum limit for priority plotting based on driver Points. 
				if (IsMaximumDriverPointsPriorityPlotsPresent)
				{
					// This byte is present only when the B flag announces it. The check depends on
					// _settingBFlags, which is null unless the B flags were parsed, in which case
					// the flag reads as unset.
					this.MaximumDriverPointsPriorityPlots = bytes[byteIndex++];

					// A byte cannot be negative, so this test only catches 0. Zero means no limit
					// and is mapped to int.MaxValue.
					if (this.MaximumDriverPointsPriorityPlots <= 0)
					{
						// If zero provided the value should just be the maximum integer value.
						this.MaximumDriverPointsPriorityPlots = Int32.MaxValue;
					}
				}

				// The size is checked again because reading the driver points byte may have used
				// up the rest of the module.
				if (byteIndex - moduleOffset < moduleSize)
				{
					// Autoplot Location Logic - Circular Exit Boundary Threshold
					this.AutoPlotAreaExitThreshold_m = bytes[byteIndex++];
				}
			}
        }
    }
}
