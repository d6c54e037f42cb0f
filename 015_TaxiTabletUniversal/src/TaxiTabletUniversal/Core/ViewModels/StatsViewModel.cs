/*
 * Drives a statistics page that shows, for one fleet at a time, a table of per-area statistics for
 * the group of areas around a selected area, or a hot-zone list in place of it. Communication
 * events, location changes, the refresh timer and user commands all lead to DrawStats or the
 * hot-zone handler, which build rows and assign AreaStatistics; the view then reads a sorted copy
 * of those rows. SetColumns must run before DrawStats, because it sets the column count and
 * placeholder cells that row building uses. Prepare subscribes to app-wide events and ViewDestroy
 * unsubscribes them. The same class also decides the plot button's text, colour and enabled state
 * and runs the plot command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
	public class StatsViewModel : BasePageViewModel
	{
		private string _AreaNumberText = "";
		public string AreaNumberText
		{
			get { return _AreaNumberText; }
			set
			{
				_AreaNumberText = value;
				RaisePropertyChanged(() => this.AreaNumberText);
			}
		}

		private string _AreaNameAndNumberText = "";
		public string AreaNameAndNumberText
		{
			get { return this._AreaNameAndNumberText; }
			set
			{
				this._AreaNameAndNumberText = value;
				this.RaisePropertyChanged(() => this.AreaNameAndNumberText);
			}
		}

		/// <summary>
		/// These label properties read the current language strings each time a binding reads them,
		/// so they hold no state of their own.
		/// </summary>
		public string ShowStatsForAreaText
		{
			get { return AppState.Language.Show_Statistics_for_Area; }
		}

		public string AreaText
		{
			get { return AppState.Language.Area; }
		}

		public string NextFleetText
		{
			get { return AppState.Language.Next; }
		}

		public string PreviousFleetText
		{
			get { return AppState.Language.Previous; }
		}

		public string HotZonesText
		{
			get { return AppState.Language.Hot_Zones; }
		}

		public string HotZonesCarriageReturnText
		{
			// Each space becomes a line break so the label stacks on narrow buttons, for example
			// "Hot Zones" becomes "Hot" above "Zones".
			get { return AppState.Language.Hot_Zones.Replace(' ', '\n'); }
		}

		private bool _IsManualRequestPanelVisible = false;
		public bool IsManualRequestPanelVisible
		{
			get { return _IsManualRequestPanelVisible; }
			set
			{
				_IsManualRequestPanelVisible = value;
				RaisePropertyChanged(() => IsManualRequestPanelVisible);
			}
		}

		public bool IsManualRequestEnabled { get { return true; } }

		/// <summary>
		/// An entry of zero, which is what a cleared keypad holds, is always invalid; a positive
		/// number is valid only if an area setting exists for it.
		/// </summary>
		public bool IsManualAreaValid
		{
			get { return ManualAreaRankEntry > 0 && AppState.ConfigModules.AreaSettings.AreaSettingExists(ManualAreaRankEntry); }
		}

		/// <summary>
		/// A valid entry gives a two-line label, with the prompt text on the first line and the
		/// area number plus the statistics word on the second; otherwise the button asks for a
		/// valid area.
		/// </summary>
		public string ManualAreaRequestButtonText
		{
			get
			{
				return IsManualAreaValid ?
					AppState.Language.Show_Area + Environment.NewLine + AreaRankEntryText + " " + AppState.Language.Statistics :
					AppState.Language.Enter_a_valid_Area;
			}
		}

		private int _ManualAreaRankEntry;
		/// <summary>
		/// The setter raises change events for the computed properties that depend on the entry,
		/// because none of them have backing fields; without these events the button text and
		/// validity would stay stale in the view.
		/// </summary>
		public int ManualAreaRankEntry
		{
			get { return _ManualAreaRankEntry; }
			set
			{
				_ManualAreaRankEntry = value;
				RaisePropertyChanged(() => ManualAreaRankEntry);
				RaisePropertyChanged(() => AreaRankEntryText);
				RaisePropertyChanged(() => ManualAreaRequestButtonText);
				RaisePropertyChanged(() => IsManualAreaValid);
			}
		}

		/// <summary>
		/// Zero shows as an empty string, so a cleared keypad displays blank rather than "0".
		/// </summary>
		public string AreaRankEntryText
		{
			get
			{
				return ManualAreaRankEntry > 0 ? ManualAreaRankEntry.ToString() : "";
			}
		}

		public bool IsHotZonesEnabled
		{
			get
			{
				return AppState.ConfigModules.VehicleSettings.StatisticsSettings.EnabledHotZoneRequest;
			}
		}

		public bool IsNormalStatsShowing
		{
			get
			{
				return !IsHotZonesShowing;
			}
		}

		private bool _IsHotZonesShowing = false;
		/// <summary>
		/// Turning hot zones on switches follow-location off, which also lets CheckTimer start the
		/// periodic refresh; that refresh then asks for hot zones instead of area statistics.
		/// Turning hot zones off does not touch FollowLocation.
		/// </summary>
		public bool IsHotZonesShowing
		{
			get
			{
				return this._IsHotZonesShowing;
			}
			set
			{
				this._IsHotZonesShowing = value;
				if (this._IsHotZonesShowing)
				{
					FollowLocation = false;
				}
				RaisePropertyChanged(() => IsHotZonesShowing);
				RaisePropertyChanged(() => IsNormalStatsShowing);
			}
		}

		/// <summary>
		/// Number of non-empty column labels for the displayed fleet, set by SetColumns; it caps
		/// how many statistics values are copied into each row.
		/// </summary>
		private int _ColumnHeaderCount;

		/// <summary>
		/// One "x" per visible column, rebuilt by SetColumns, used as the row contents for areas
		/// that have stale or missing statistics.
		/// </summary>
		private string[] _EmptyStats = Array.Empty<string>();

		/// <summary>
		/// Rows in the order they were built; sorting never changes this list, so a direction of
		/// None returns the build order.
		/// </summary>
		private List<RowData> _AreaStats = new List<RowData>();

		/// <summary>
		/// The getter builds a new sorted list on every read while a sort direction is set. For the
		/// statistics columns each cell is parsed as an integer, and any text that does not parse,
		/// such as the "x" placeholder or an empty cell, sorts as -1. In a descending sort those
		/// rows therefore fall to the bottom. The setter replaces the rows, notifies the table and
		/// re-raises the header texts.
		/// </summary>
		public List<RowData> AreaStatistics
		{
			get
			{
				if (CurrentSortDirection != SortDirection.None)
				{
					switch (CurrentSortColumn)
					{
						case SortByColumn.AreaNumber:
							// Sorted by the integer area number, so 9 comes before 10.
							return _AreaStats.Order(rd => rd.AreaNumber, CurrentSortDirection == SortDirection.Ascending).ToList();
						case SortByColumn.AreaName:
							// Area names are sorted as text.
							return _AreaStats.Order(rd => rd.Column0_B, CurrentSortDirection == SortDirection.Ascending).ToList();
						case SortByColumn.Column1:
							// Columns 1 to 6 share the same integer key rule, so "9" sorts before
							// "10" and non-numeric cells count as -1.
							return _AreaStats.Order(rd => int.TryParse(rd.Column1, out var tmp) ? tmp : -1, CurrentSortDirection == SortDirection.Ascending).ToList();
						case SortByColumn.Column2:
							return _AreaStats.Order(rd => int.TryParse(rd.Column2, out var tmp) ? tmp : -1, CurrentSortDirection == SortDirection.Ascending).ToList();
						case SortByColumn.Column3:
							return _AreaStats.Order(rd => int.TryParse(rd.Column3, out var tmp) ? tmp : -1, CurrentSortDirection == SortDirection.Ascending).ToList();
						case SortByColumn.Column4:
							return _AreaStats.Order(rd => int.TryParse(rd.Column4, out var tmp) ? tmp : -1, CurrentSortDirection == SortDirection.Ascending).ToList();
						case SortByColumn.Column5:
							return _AreaStats.Order(rd => int.TryParse(rd.Column5, out var tmp) ? tmp : -1, CurrentSortDirection == SortDirection.Ascending).ToList();
						case SortByColumn.Column6:
							return _AreaStats.Order(rd => int.TryParse(rd.Column6, out var tmp) ? tmp : -1, CurrentSortDirection == SortDirection.Ascending).ToList();
					}
				}
				return _AreaStats;
			}
			set
			{
				_AreaStats = value;
				RaisePropertyChanged(() => AreaStatistics);
				RefreshHeader();
			}
		}
		/// <summary>
		/// Re-raises every property on each row so the colour bindings that depend on vehicle state
		/// are recomputed. Any exception ends the loop and is ignored, so rows after the failing
		/// one are not refreshed.
		/// </summary>
		private void RefreshRowData()
		{
			try
			{
				foreach (var vm in _AreaStats)
				{
					vm.RaiseAllPropertiesChanged();
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Only re-raises the header texts; their values are set by SetColumns.
		/// </summary>
		private void RefreshHeader()
		{
			RaisePropertyChanged(() => Column0_AText);
			RaisePropertyChanged(() => Column1Text);
			RaisePropertyChanged(() => Column2Text);
			RaisePropertyChanged(() => Column3Text);
			RaisePropertyChanged(() => Column4Text);
			RaisePropertyChanged(() => Column5Text);
			RaisePropertyChanged(() => Column6Text);
		}

		/// <summary>
		/// Starts at the vehicle's primary fleet when the view model is created.
		/// </summary>
		private int _CurrentDisplayFleetSequenceNumber = AppState.Vehicle.PrimaryFleetSequenceNumber;
		/// <summary>
		/// On a real change, the columns are rebuilt before the stats are drawn, because DrawStats
		/// reads the column count and placeholders that SetColumns sets for the new fleet. The
		/// hot-zone check runs even when the value is unchanged, and it leaves hot-zone mode
		/// whenever any fleet other than the primary one is displayed.
		/// </summary>
		private int CurrentDisplayFleetSequenceNumber
		{
			get { return _CurrentDisplayFleetSequenceNumber; }
			set
			{
				if (this._CurrentDisplayFleetSequenceNumber != value)
				{
					this._CurrentDisplayFleetSequenceNumber = value;
					this.SetColumns();
					this.DrawStats();
					this.RaisePropertyChanged(() => AreaStatistics);
					this.RaisePropertyChanged(() => SelectedFleet);
				}

				if (IsHotZonesShowing && _CurrentDisplayFleetSequenceNumber != AppState.Vehicle.PrimaryFleetSequenceNumber)
				{
					IsHotZonesShowing = false;
				}
			}
		}

		private readonly object _RedrawStatsAccess = new object();
		/// <summary>
		/// The lock keeps redraws from events, the timer and commands from running at the same
		/// time. Nothing happens while hot zones are showing, so a location or statistics event
		/// cannot overwrite the hot-zone list. With no selected area the page shows a no-stats
		/// message built from the manual entry. Otherwise the rows cover every area in the selected
		/// area's stats group.
		/// </summary>
		private void DrawStats()
		{
			lock (_RedrawStatsAccess)
			{
				if (!IsHotZonesShowing)
				{
					if (AppState.Vehicle.SelectedStatsAreaVector == null)
					{
						AreaNumberText = "";
						AreaNameAndNumberText = AppState.Language.No_stats_for_Area + ManualAreaRankEntry;
					}
					else
					{
						AreaNumberText = AppState.Vehicle.SelectedStatsAreaVector.Number.ToString();
						AreaNameAndNumberText = AppState.Language.Show_Stats_for_Area + AppState.Vehicle.SelectedStatsAreaVector.NameAndNumber;

						// Pairs each enabled statistic flag of the displayed fleet with its
						// position, in the order the settings return them.
						var showingStats = AppState.ConfigModules.GetFleetStatisticSettings(this.CurrentDisplayFleetSequenceNumber).GetFlags().Select((v, i) => new { v, i });
						if (showingStats != null && AppState.ConfigModules.StatsGroupingAreas.TryGetArea(AppState.Vehicle.SelectedStatsAreaVector.Number, out var groupArea))
						{
							var rows = new List<RowData>();
							// In the static list mode the group keeps its configured order; in any
							// other mode the areas are ordered by distance from the current
							// position, nearest first.
							AreaVector[] areas = AppState.ConfigModules.VehicleSettings.StatisticsSettings.StatsGroupingMode == VehicleStatsGroupingMode.StaticAreaList ?
								AppState.Vehicle.SelectedStatsAreaVector.AreaManager.GetAreas(groupArea.GroupAreas).ToArray() :
								AppState.Vehicle.SelectedStatsAreaVector.AreaManager.GetAreas(groupArea.GroupAreas).OrderBy(x => AppState.Location.GetDistanceMeters(x.Centre)).ToArray();
							// When no statistics exist for the fleet, every area in the group
							// still gets a row, filled with placeholders.
							if (AppState.Vehicle.FleetAreaStatistics.TryGetFleetAreaStats(CurrentDisplayFleetSequenceNumber, out var fleetStats))
							{
								var totalJobsHolding = showingStats.Where(x => x.v == StatisticsSettings.Flag.TotalJobsHolding).Select(x => x.i).FirstOrDefault();
								var plottedVehiclesIndex = showingStats.Where(x => x.v == StatisticsSettings.Flag.PlottedVehicles).Select(x => x.i).FirstOrDefault();
								var prospectIndex = showingStats.Where(x => x.v == StatisticsSettings.Flag.ConditionalProspects).Select(x => x.i).FirstOrDefault();

								foreach (AreaVector area in areas)
								{
									if (fleetStats.TryGetValue(area.Number, out AreaStats areaStats))
									{
										// Stale statistics show the same placeholders as an area
										// that has no entry at all.
										if (areaStats.IsStale)
										{
											rows.Add(RowData.ArrayToColumnData(area.Number, area.Number.ToString(), area.Name, this._EmptyStats));
										}
										else
										{
											// Copies no more values than there are visible
											// columns. For example, with 3 labels and 5 values
											// only the first 3 are converted; with 3 labels and 2
											// values, column 3 stays empty because
											// ArrayToColumnData fills missing positions with "".
											int copyCount = Math.Min(areaStats.AreaStatistics.Length, _ColumnHeaderCount);
											string[] tmp = new string[copyCount];
											for (int i = 0; i < copyCount; i++)
											{
												tmp[i] = AreaStats.StatisticsIntToString(areaStats.AreaStatistics[i]);
											}
											rows.Add(RowData.ArrayToColumnData(area.Number, area.Number.ToString(), area.Name, tmp));
										}
									}
									else
									{
										rows.Add(RowData.ArrayToColumnData(area.Number, area.Number.ToString(), area.Name, this._EmptyStats));
									}
								}
							}
							else
							{
								foreach (AreaVector area in areas)
								{
									rows.Add(RowData.ArrayToColumnData(area.Number, area.Number.ToString(), area.Name, this._EmptyStats));
								}
							}
							AreaStatistics = rows;
						}
						else
						{
							// Reached when the selected area has no stats group; the table is
							// cleared and the message uses the manual entry.
							AreaNameAndNumberText = AppState.Language.No_stats_for_Area + ManualAreaRankEntry;
							AreaStatistics = new List<RowData>();
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies only when plot selection is enabled on this view; otherwise the base class
		/// decides. The checks run in order and the first match wins. Offline mode comes first,
		/// then a missing plot privilege, then a hidden plot, which turns the button into a duty
		/// toggle. A pending fixed-price job comes next; it disables the button and leaves its text
		/// as it was. Only after all these does the per-area logic run.
		/// </summary>
		protected override void UpdatePlotButton()
		{
			if (IsPlotSelectionEnabled)
			{
				if (AppState.CommsUdp.IsInOfflineMode)
				{
					PlotButtonText = AppState.Language.Offline_Mode_Plot_Not_Available;
					PlotButtonColor = Color_AlertMinor;
					IsPlotButtonEnabled = false;
					PlotButtonTextColor = Color_MidGrey;
					return;
				}

				// Without plot privilege a hidden plot still shows the on-duty text, but the
				// button stays disabled either way.
				if (!AppState.Vehicle.IsCurrentPlotPrivilegeAffirmative)
				{
					PlotButtonText = IsPlotHidden ? AppState.Language.Go_On_Duty : AppState.Language.Plot_Unavailable;
					PlotButtonColor = Color_StandardOverlay;
					IsPlotButtonEnabled = false;
					return;
				}

				// With the plot hidden the button toggles duty, going off duty when GPS work is
				// available and on duty otherwise; PlotCommand performs the matching action.
				if (IsPlotHidden)
				{
					IsPlotButtonEnabled = true;
					if (AppState.Vehicle.IsGpsWorkAvailable)
					{
						PlotButtonText = AppState.Language.Go_Off_Duty;
						PlotButtonColor = Color_AlertCritical;
					}
					else
					{
						PlotButtonText = AppState.Language.Go_On_Duty;
						PlotButtonColor = Color_Confirm;
						IsPlotButtonEnabled = true;
					}
					return;
				}

				if (AppState.Vehicle.IsDriverFixedPricePending)
				{
					IsPlotButtonEnabled = false;
					return;
				}

				// SelectedArea is the tapped row, or the selected stats area, or 0 when neither is
				// set.
				if (AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative((short)SelectedArea))
				{
					if(AppState.ConfigModules.TryGetAreaVector((int)SelectedArea, out var areaVector))
					{
						(string label, Color color, bool plottable) plotButtonProperties = areaVector.GetPlotButtonProperties();
						// When a soon-to-clear plot is held and the current job's meter has
						// started, the area's own button label, colour and plottable state apply
						// even when the area is already plotted.
						if (AppState.Vehicle.CurrentPlotPrivilege == PlotPrivilegeType.SoonToClearPlot && AppState.Jobs.TryGetCurrentJob(out var curJob) && curJob.IsMeterStarted)
						{
							PlotButtonText = plotButtonProperties.label;
							PlotButtonColor = plotButtonProperties.color;
							IsPlotButtonEnabled = plotButtonProperties.plottable;
						}
						else if (AppState.Jobs.IsOnExternalJob)
						{
							PlotButtonText = AppState.Language.Plot_Unavailable_on_External_Trip;
							PlotButtonColor = Color_StandardOverlay;
							IsPlotButtonEnabled = false;
						}
						else if (SelectedArea != AppState.Vehicle.PlottedAreaRankNumber)
						{
							PlotButtonText = plotButtonProperties.label;
							PlotButtonColor = plotButtonProperties.color;
							IsPlotButtonEnabled = plotButtonProperties.plottable;
						}
						else if (AppState.Vehicle.IsDriverPointPriorityPlotAvailable() &&
							AppState.ConfigModules.AreaSettings.TryGetAreaSetting(SelectedArea, out var areaSetting) && areaSetting.IsPriorityPlotAllowed)
						{
							PlotButtonText = AppState.Language.Points_Plot + " " + areaVector.AreaRankNumberText;
							PlotButtonColor = plotButtonProperties.color;
							IsPlotButtonEnabled = plotButtonProperties.plottable;
						}
						else if (AppState.CommsUdp.IsRePlotPresentlyAllowed)
						{
							PlotButtonText = plotButtonProperties.label;
							PlotButtonColor = plotButtonProperties.color;
							IsPlotButtonEnabled = plotButtonProperties.plottable;
						}
						else
						{
							PlotButtonText = areaVector.AreaRankNumberText;
							PlotButtonColor = Color_StandardOverlay;
							IsPlotButtonEnabled = false;
						}
					}
					else if (GlobalState.IsPhone)
					{
						PlotButtonText = AppState.Vehicle.IsPlotted ? AppState.Language.To_plot_into_a_new_area_stats : AppState.Language.To_plot_into_an_area_stats;
						PlotButtonColor = Color_StandardOverlay;
						IsPlotButtonEnabled = false;
					}
					else if (AppState.Location.Current.IsInAPlottableArea)
					{
						if (AppState.Location.Current.AreaNumber != AppState.Vehicle.PlottedAreaRankNumber)
						{
							PlotButtonText = AppState.Language.Plot + " " + AppState.Location.Current.AreaNumberText;
							PlotButtonColor = Color_Confirm;
							IsPlotButtonEnabled = true;
						}
						else
						{
							PlotButtonText = AppState.Location.Current.AreaNumberText;
							PlotButtonColor = Color_StandardOverlay;
							IsPlotButtonEnabled = false;
						}
					}
					else
					{
						// Going on duty is enabled only when the plot privilege is affirmative,
						// GPS work is not yet available and the privilege is not NoPlot; otherwise
						// the same text shows disabled.
						void setGoOnDutyText()
						{
							if (AppState.Vehicle.IsCurrentPlotPrivilegeAffirmative && !AppState.Vehicle.IsGpsWorkAvailable && AppState.Vehicle.CurrentPlotPrivilege != PlotPrivilegeType.NoPlot)
							{
								PlotButtonText = AppState.Language.Go_On_Duty;
								PlotButtonColor = Color_Confirm;
								IsPlotButtonEnabled = true;
							}
							else
							{
								PlotButtonText = AppState.Language.Go_On_Duty;
								PlotButtonColor = Color_StandardOverlay;
								IsPlotButtonEnabled = false;
							}
						}
						setGoOnDutyText();
					}
				}
				else
				{
					// Same on-duty rule, applied when the vehicle has no plot privilege for the
					// selected area.
					void setGoOnDutyText()
					{
						if (AppState.Vehicle.IsCurrentPlotPrivilegeAffirmative && !AppState.Vehicle.IsGpsWorkAvailable && AppState.Vehicle.CurrentPlotPrivilege != PlotPrivilegeType.NoPlot)
						{
							PlotButtonText = AppState.Language.Go_On_Duty;
							PlotButtonColor = Color_Confirm;
							IsPlotButtonEnabled = true;
						}
						else
						{
							PlotButtonText = AppState.Language.Go_On_Duty;
							PlotButtonColor = Color_StandardOverlay;
							IsPlotButtonEnabled = false;
						}
					}
					setGoOnDutyText();
				}
			}
			else
			{
				base.UpdatePlotButton();
			}
		}

		/// <summary>
		/// Scans the low 16 bits of the fleet pattern, where bit i maps to fleet settings entry i +
		/// 1. For example, a pattern of 5 (bits 0 and 2) checks entries 1 and 3. It returns the
		/// last active fleet whose ID matches the displayed fleet, or null if none matches. Setting
		/// null selects fleet number 0.
		/// </summary>
		public FleetSettings SelectedFleet
		{
			get
			{
				FleetSettings fleet = null;
				for (int i = 0; i < 16; i++)
				{
					if (((1 << i) & AppState.Vehicle.FleetPattern) > 0)
					{
						FleetSettings fleetSetting = AppState.ConfigModules.FleetsSettings[i + 1];
						if (fleetSetting.ID == this.CurrentDisplayFleetSequenceNumber)
						{
							fleet = fleetSetting;
						}
					}
				}
				return fleet;
			}
			set
			{
				this.CurrentDisplayFleetSequenceNumber = value == null ? 0 : value.ID;
			}
		}

		// Used to show the selected area
		private short _SelectedArea = -1;
		public short SelectedArea
		{
			get
			{
				if (_SelectedArea != -1) { return _SelectedArea; }
				else if (AppState.Vehicle.SelectedStatsAreaVector != null) { return AppState.Vehicle.SelectedStatsAreaVector.Number; }
				else return 0;
			}
			// Setting the area always recomputes the plot button.
			set
			{
				this._SelectedArea = value;
				UpdatePlotButton();
			}
		}

		/// <summary>
		/// Active fleets in bit order, built fresh on each read; the next and previous fleet
		/// commands index into this list.
		/// </summary>
		public System.Collections.Immutable.ImmutableList<FleetSettings> ActiveFleets
		{
			get
			{
				List<FleetSettings> fleetsUsed = new List<FleetSettings>();
				for (int i = 0; i < 16; i++)
				{
					if (((1 << i) & AppState.Vehicle.FleetPattern) > 0)
					{
						fleetsUsed.Add(AppState.ConfigModules.FleetsSettings[i + 1]);
					}
				}
				return System.Collections.Immutable.ImmutableList.Create(fleetsUsed.ToArray());
			}
		}

		/// <summary>
		/// True only when more than one of the low 16 bits of the fleet pattern is set.
		/// </summary>
		public bool ShowFleetSelection
		{
			get
			{
				int activeFleetCount = 0;
				for (int i = 0; i < 16; i++)
				{
					if (((1 << i) & AppState.Vehicle.FleetPattern) > 0)
					{
						activeFleetCount++;
					}
				}
				return activeFleetCount > 1;
			}
		}

		public string FleetLabel
		{
			get { return AppState.Language.Fleet; }
		}

		public bool IsHotzonesButtonVisible
		{
			get { return AppState.ConfigModules.VehicleSettings.StatisticsSettings.EnabledHotZoneRequest; }
		}

		public bool IsPlotSelectionEnabled
		{
			get { return AppState.CityFleetSettings.EnablePlotSelectionOnStatsView; }
		}

		public IList<KeypadObject> KeypadItems { get; private set; }

		/// <summary>
		/// Calls RefreshCurrentStatsArea at the configured interval; it is created stopped in the
		/// constructor, and only CheckTimer starts it.
		/// </summary>
		private readonly PCLTimer _StatisticsRefreshTimer = null;
		public StatsViewModel() : base()
		{
			// The keypad reads and writes the manual entry directly and allows values up to
			// int.MaxValue.
			this.KeypadItems = KeypadObject.CreateIntegerKeypad(() => this.ManualAreaRankEntry, (int value) => { this.ManualAreaRankEntry = value; }, int.MaxValue);
			
			this._StatisticsRefreshTimer = new PCLTimer(RefreshCurrentStatsArea, TimeSpan.FromSeconds(AppState.ConfigModules.VehicleSettings.StatisticsSettings.StatsRequestInterval_s));
		}

		#region page lifecycle
		/// <summary>
		/// Subscribes first, then builds the columns before drawing, since DrawStats depends on
		/// them. When there is no selected area, or the page follows location, the area under the
		/// current position is selected if one exists. After drawing, a displayed fleet that is no
		/// longer active is reset to the primary fleet, and that setter redraws only if the number
		/// changes. The timer state is settled last.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();

			AppState.CommsUdp.StatisticsUpdateReceived += DispatchCommunicator_StatisticsUpdateReceived;
			AppState.CommsUdp.HotzoneStatisticsUpdateReceived += CommsUdp_HotzoneStatisticsUpdateReceived;
			AppState.Location.PhysicalAreaChanged += Location_PhysicalAreaChanged;
			AppState.Vehicle.ProspectIntervalsChanged += VehicleState_ProspectIntervalsChanged;

			SetColumns();

			if (AppState.Vehicle.SelectedStatsAreaVector == null || FollowLocation)
			{
				if (AppState.ConfigModules.TryGetAreaVector(AppState.Location.Current.MifXY, out var areaVector, false))
				{
					AppState.Vehicle.SelectedStatsAreaVector = areaVector;
				}
			}

			DrawStats();

			FleetSettings curSelectedFleetInList = this.SelectedFleet;
			if (curSelectedFleetInList == null || !this.ActiveFleets.Contains(curSelectedFleetInList))
			{
				this.CurrentDisplayFleetSequenceNumber = AppState.Vehicle.PrimaryFleetSequenceNumber;
			}

			CheckTimer();
		}

		/// <summary>
		/// Stops the timer and removes each handler that Prepare added, so the app-wide events stop
		/// calling into this view model after the view is gone.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			this._StatisticsRefreshTimer.Stop();

			AppState.CommsUdp.StatisticsUpdateReceived -= DispatchCommunicator_StatisticsUpdateReceived;
			AppState.CommsUdp.HotzoneStatisticsUpdateReceived -= CommsUdp_HotzoneStatisticsUpdateReceived;
			AppState.Location.PhysicalAreaChanged -= Location_PhysicalAreaChanged;
			AppState.Vehicle.ProspectIntervalsChanged -= VehicleState_ProspectIntervalsChanged;

			base.ViewDestroy(viewFinishing);
		}

		/// <summary>
		/// Only the column headers are rebuilt here; the rows keep their current contents until the
		/// next redraw.
		/// </summary>
		private void VehicleState_ProspectIntervalsChanged(object sender, int[] prospectIntervals)
		{
			this.SetColumns();
		}
		#endregion

		#region event handlers

		/// <summary>
		/// Applies to vehicle settings and stats grouping changes only. The area under the current
		/// position is reselected regardless of follow mode, and the stats are redrawn only if such
		/// an area is found. The timer period is updated here but the timer is not started or
		/// stopped.
		/// </summary>
		protected override void ConfigurationSettings_ConfigSetAdded(object sender, VehicleModuleType vehicleModuleType)
		{
			base.ConfigurationSettings_ConfigSetAdded(sender, vehicleModuleType);

			if (vehicleModuleType == VehicleModuleType.VehicleSettings ||
				vehicleModuleType == VehicleModuleType.StatsGroupingAreas)
			{
				SetColumns();
				if (AppState.ConfigModules.TryGetAreaVector(AppState.Location.Current.MifXY, out var newAreaVector, false))
				{
					AppState.Vehicle.SelectedStatsAreaVector = newAreaVector;
					DrawStats();
				}

				_StatisticsRefreshTimer.Period = TimeSpan.FromSeconds(AppState.ConfigModules.VehicleSettings.StatisticsSettings.StatsRequestInterval_s);
			}
		}


		/// <summary>
		/// Row colours depend on vehicle state, so every row is re-notified after a status change.
		/// </summary>
		protected override void VehicleState_VehicleStatusChanged(object sender, VehicleStatusFlag vehicleStatus)
		{
			base.VehicleState_VehicleStatusChanged(sender, vehicleStatus);
			RefreshRowData();
		}

		/// <summary>
		/// Has no effect while hot zones are showing, because DrawStats returns early then.
		/// </summary>
		protected void DispatchCommunicator_StatisticsUpdateReceived(object sender, EventArgs e)
		{
			DrawStats();
		}

		/// <summary>
		/// The periodic request runs only when the page is not following location and the
		/// configured interval is positive; following location always stops it.
		/// </summary>
		private void CheckTimer()
		{
			if (DontFollowLocation && AppState.ConfigModules.VehicleSettings.StatisticsSettings.StatsRequestInterval_s > 0)
			{
				this._StatisticsRefreshTimer.Period = TimeSpan.FromSeconds(AppState.ConfigModules.VehicleSettings.StatisticsSettings.StatsRequestInterval_s);
				this._StatisticsRefreshTimer.Start(true, false);
			}
			else
			{
				this._StatisticsRefreshTimer.Stop();
			}
		}

		/// <summary>
		/// Builds rows in the order of the fleet's hot-zone list. An area missing either its
		/// statistics or its area vector is skipped rather than shown with placeholders, and no
		/// stale check is made here. Hot-zone mode is switched on before the rows are assigned,
		/// which also turns off follow-location and makes later DrawStats calls do nothing. When
		/// nothing matches, the table is cleared.
		/// </summary>
		private void CommsUdp_HotzoneStatisticsUpdateReceived(object sender, EventArgs e)
		{
			if(AppState.ConfigModules.VehicleSettings.StatisticsSettings.EnabledHotZoneRequest)
			{
				var hotZoneFlagsSetting = AppState.ConfigModules.GetFleetStatisticSettings(CurrentDisplayFleetSequenceNumber);
				var newList = new List<RowData>();
				var showingStats = hotZoneFlagsSetting.GetFlags().Select((v, i) => new { v, i });
				if (showingStats == null) { return; }
				var totalJobsHolding = showingStats.Where(x => x.v == StatisticsSettings.Flag.TotalJobsHolding).Select(x => x.i).FirstOrDefault();
				var plottedVehiclesIndex = showingStats.Where(x => x.v == StatisticsSettings.Flag.PlottedVehicles).Select(x => x.i).FirstOrDefault();
				var prospectIndex = showingStats.Where(x => x.v == StatisticsSettings.Flag.ConditionalProspects).Select(x => x.i).FirstOrDefault();

				if (AppState.Vehicle.FleetAreaStatistics.TryGetFleetAreaStats(CurrentDisplayFleetSequenceNumber, out var areaStatsDic) &&
					AppState.Vehicle.FleetHotZoneList.TryGetValue(CurrentDisplayFleetSequenceNumber, out var hotZoneList))
				{
					foreach (var area in hotZoneList)
					{
						if (areaStatsDic.TryGetValue(area, out var areaStats) &&
							AppState.ConfigModules.AreaManager.TryGetAreaVector(area, out var areaVector))
						{
							int copyCount = Math.Min(areaStats.AreaStatistics.Length, _ColumnHeaderCount);
							string[] tmp = new string[copyCount];
							for (int i = 0; i < copyCount; i++)
							{
								tmp[i] = AreaStats.StatisticsIntToString(areaStats.AreaStatistics[i]);
							}
							newList.Add(RowData.ArrayToColumnData(area, area.ToString(), areaVector.Name, tmp));
						}
					}
				}
				IsHotZonesShowing = true;
				if (newList.Count == 0)
				{
					AreaStatistics = new List<RowData>();
				}
				else
				{
					AreaStatistics = newList;
				}
			}
		}

		/// <summary>
		/// When following location, the area under the new position is selected and drawn.
		/// AreaStatistics is re-raised in every case, so the view rereads the rows even when the
		/// page is not following.
		/// </summary>
		protected override void Location_PhysicalAreaChanged(object sender, LocationData e)
		{
			base.Location_PhysicalAreaChanged(sender, e);

			if (FollowLocation && AppState.ConfigModules.TryGetAreaVector(AppState.Location.Current.MifXY, out var newAreaVector, false))
			{
				AppState.Vehicle.SelectedStatsAreaVector = newAreaVector;
				DrawStats();
			}

			RaisePropertyChanged(() => AreaStatistics);
		}

		/// <summary>
		/// Timer callback, used only when the page is not following location. In normal mode it
		/// requests the selected area, or the manual entry when no area is selected, and skips
		/// values that are zero or negative. In hot-zone mode it sends a hot-zone request with area
		/// 0.
		/// </summary>
		private void RefreshCurrentStatsArea()
		{
			if (DontFollowLocation)
			{
				if(IsNormalStatsShowing)
				{
					var selectedArea = AppState.Vehicle.SelectedStatsAreaVector != null ? AppState.Vehicle.SelectedStatsAreaVector.Number : ManualAreaRankEntry;
					if (selectedArea > 0)
					{
						AppState.CommsUdp.SendStatisticsRequest(selectedArea, StatisticsRequestFlag.AreaNumberPresent);
					}
				}
				else
				{
					AppState.CommsUdp.SendStatisticsRequest(0, StatisticsRequestFlag.HotzoneRequest);
				}
			}
		}
		#endregion

		/// <summary>
		/// A left swipe goes home and a right swipe goes to the cover page; other directions are
		/// ignored.
		/// </summary>
		public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
		{
			switch (direction)
			{
				case TouchScreenSwipeDirection.Left:
					NavigateHomeCommand.Execute(null);
					break;
				case TouchScreenSwipeDirection.Right:
					NavigateCoverCommand.Execute(null);
					break;
			}
		}

		#region commands
		/// <summary>
		/// Appends the pressed digit as text and keeps the result only if it parses as a short. For
		/// example, 12 with "3" gives 123, and 0 with "5" gives "05", which is 5. An entry of 3276
		/// with "8" gives 32768, which does not fit, so the entry stays 3276.
		/// </summary>
		public ICommand NumberPadCommand
		{
			get
			{
				return new MvxCommand<object>((param) =>
				{
					if (short.TryParse(ManualAreaRankEntry.ToString() + param.ToString(), out short tmpAreaNumber))
					{
						ManualAreaRankEntry = tmpAreaNumber;
					}
				});
			}
		}

		/// <summary>
		/// Drops the last digit by integer division: 123 becomes 12, and 5 becomes 0.
		/// </summary>
		public ICommand NumberPadDeleteCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					ManualAreaRankEntry = Convert.ToInt16(ManualAreaRankEntry / 10);
				});
			}
		}

		public ICommand NumberPadClearCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					ManualAreaRankEntry = 0;
				});
			}
		}

		/// <summary>
		/// Opening the panel always starts from an empty entry.
		/// </summary>
		public ICommand ShowManualRequestCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					ManualAreaRankEntry = 0;
					IsManualRequestPanelVisible = true;
				});
			}
		}

		public ICommand CloseManualRequestCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					IsManualRequestPanelVisible = false;
				});
			}
		}

		/// <summary>
		/// A known area becomes the selected stats area and the selected plot area, and is then
		/// redrawn; an unknown one only shows the no-stats message. A server request is sent only
		/// when the entry differs from the current physical area and statistics requests are
		/// enabled. Entering the area the vehicle is in turns follow-location on, which redraws at
		/// the current position and stops the timer; any other entry turns it off and lets the
		/// timer run.
		/// </summary>
		public ICommand ConfirmManualEntryCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					if (AppState.ConfigModules.AreaManager.TryGetAreaVector(ManualAreaRankEntry, out var areaVector))
					{
						AppState.Vehicle.SelectedStatsAreaVector = areaVector;
						this.SelectedArea = areaVector.Number;
						DrawStats();
					}
					else
					{
						AreaNameAndNumberText = AppState.Language.No_stats_for_Area + ManualAreaRankEntry;
					}
					IsManualRequestPanelVisible = false;

					if(ManualAreaRankEntry != AppState.Location.Current.AreaNumber)
					{
						if(AppState.ConfigModules.VehicleSettings.StatisticsSettings.EnabledStatsRequest)
						{
							AppState.CommsUdp.SendStatisticsRequest(ManualAreaRankEntry, StatisticsRequestFlag.AreaNumberPresent);
						}
					}

					FollowLocation = ManualAreaRankEntry == AppState.Location.Current.AreaNumber;
				});
			}
		}

        /// <summary>
        /// Sends the hot-zone request and switches to the primary fleet. The table changes to hot
        /// zones only when the reply arrives and the hot-zone handler runs.
        /// </summary>
        public ICommand HotZonesCommand
        {
            get
            {
                return new MvxCommand(() =>
				{
					if (AppState.ConfigModules.VehicleSettings.StatisticsSettings.EnabledHotZoneRequest)
					{
						AppState.CommsUdp.SendStatisticsRequest(0, StatisticsRequestFlag.HotzoneRequest);
						CurrentDisplayFleetSequenceNumber = AppState.Vehicle.PrimaryFleetSequenceNumber;
						this.IsManualRequestPanelVisible = false;
					}
				});
            }
        }

        /// <summary>
        /// Wraps to the last fleet. For example, with 3 fleets, index 0 goes to 2. A displayed
        /// fleet not in the list gives index -1, then -2, then the last fleet. An empty list gives
        /// -1 and nothing changes.
        /// </summary>
        public ICommand PreviousFleetCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					var fleetList = ActiveFleets;
					int currentIndex = fleetList.IndexOf(this.SelectedFleet);
					--currentIndex;
					if (currentIndex < 0)
					{
						currentIndex = fleetList.Count - 1;
					}
					if (currentIndex >= 0)
					{
						this.CurrentDisplayFleetSequenceNumber = fleetList[currentIndex].ID;
					}
				});
			}
		}

		/// <summary>
		/// Wraps to the first fleet. For example, with 3 fleets, index 2 goes to 3 and then 0. A
		/// fleet not in the list gives -1, then 0, the first fleet. An empty list gives 0, which is
		/// not less than the count of 0, so nothing changes.
		/// </summary>
		public ICommand NextFleetCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					var fleetList = ActiveFleets;
					int currentIndex = fleetList.IndexOf(this.SelectedFleet);
					++currentIndex;
					if (currentIndex == fleetList.Count) { currentIndex = 0; }
					if (currentIndex < fleetList.Count)
					{
						this.CurrentDisplayFleetSequenceNumber = fleetList[currentIndex].ID;
					}
				});
			}
		}

		/// <summary>
		/// The flag is kept in the vehicle state rather than here, so it outlives this view model.
		/// The setter acts only on a real change. Turning it on leaves hot-zone mode, selects the
		/// area under the current position if one exists, and redraws. Either direction
		/// re-evaluates the timer. There is no loop with IsHotZonesShowing, because clearing hot
		/// zones does not touch this property.
		/// </summary>
		public bool FollowLocation
		{
			get { return AppState.Vehicle.FollowStatsLocation; }
			set
			{
				if (value != AppState.Vehicle.FollowStatsLocation)
				{
					AppState.Vehicle.FollowStatsLocation = value;
					if(AppState.Vehicle.FollowStatsLocation)
					{
						IsHotZonesShowing = false;
						if (AppState.ConfigModules.TryGetAreaVector(AppState.Location.Current.MifXY, out var areaVector, false))
						{
							AppState.Vehicle.SelectedStatsAreaVector = areaVector;
						}
						DrawStats();
					}
					RaisePropertyChanged(() => FollowLocation);
					RaisePropertyChanged(() => DontFollowLocation);
					CheckTimer();
				}
			}
		}

		public bool DontFollowLocation
		{
			get { return !FollowLocation; }
		}

		public bool ShowFollowLocationLabel
		{
			// The && binds tighter than ||, so the label shows on a tablet, or on a phone when no
			// fleet selector is shown.
			get { return GlobalState.IsTablet || GlobalState.IsPhone && !ShowFleetSelection; }
		}

		public string FollowLocationText
		{
			get { return AppState.Language.Follow_Location; }
		}

		public ICommand ToggleStatsFollowLocationCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					this.FollowLocation = !this.FollowLocation;
				});
			}
		}

		/// <summary>
		/// In offline mode the command only sends a ping. With the plot hidden it toggles duty,
		/// going off duty when GPS work is available and on duty otherwise, and reports each action
		/// to analytics. Otherwise it plots the selected area, or the current physical area when
		/// SelectedArea is 0. A new command object is returned on each read.
		/// </summary>
		public override ICommand PlotCommand
		{
			get
			{
				if (IsPlotSelectionEnabled)
				{
					return new MvxCommand(() =>
					{
						if (AppState.CommsUdp.IsInOfflineMode)
						{
							AppState.CommsUdp.SendPingRequest();
							return;
						}

						if (IsPlotHidden)
						{
							if (AppState.Vehicle.IsGpsWorkAvailable)
							{
								AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "manual request from Stats View");
								AppState.AppAnalytics.Report(AppAnalyticsEvent.GoOffDuty);
							}
							else
							{
								AppState.Vehicle.TryGoGPSWorkAvailable("manual on-duty request from Stats View");
								AppState.AppAnalytics.Report(AppAnalyticsEvent.GoOnDuty);
							}
							return;
						}

						RequestPlotAsync(SelectedArea > 0 ? SelectedArea : AppState.Location.Current.AreaNumber);
					});
				}
				return base.PlotCommand;
			}
		}

		#region sorting
		public enum SortByColumn
		{
			AreaName = 0,
			AreaNumber = 1,
			Column1 = 2,
			Column2 = 3,
			Column3 = 4,
			Column4 = 5,
			Column5 = 6,
			Column6 = 7,
		}

		/// <summary>
		/// None means the rows stay in build order.
		/// </summary>
		public enum SortDirection
		{
			None = 0,
			Ascending = 1,
			Decending = 2
		}

		public SortByColumn CurrentSortColumn { get { return this.currentSortColumn; } }
		/// <summary>
		/// The default is Column1 with no direction, so the first tap on Column1, like a tap on any
		/// new column, gives a descending sort.
		/// </summary>
		private SortByColumn currentSortColumn = SortByColumn.Column1;
		public SortDirection CurrentSortDirection { get { return currentSortDirection; } }
		private SortDirection currentSortDirection = StatsViewModel.SortDirection.None;

		private string _column0_AText = string.Empty;
		public string Column0_AText
		{
			get { return _column0_AText; }
			set
			{
				this._column0_AText = value;
				RaisePropertyChanged(() => Column0_AText);
			}
		}
		private string _column1Text = string.Empty;
		public string Column1Text
		{
			get { return _column1Text; }
			set
			{
				this._column1Text = value;
				RaisePropertyChanged(() => Column1Text);
			}
		}
		private string _column2Text = string.Empty;
		public string Column2Text
		{
			get { return _column2Text; }
			set
			{
				this._column2Text = value;
				RaisePropertyChanged(() => Column2Text);
			}
		}
		private string _column3Text = string.Empty;
		public string Column3Text
		{
			get { return _column3Text; }
			set
			{
				this._column3Text = value;
				RaisePropertyChanged(() => Column3Text);
			}
		}
		private string _column4Text = string.Empty;
		public string Column4Text
		{
			get { return _column4Text; }
			set
			{
				this._column4Text = value;
				RaisePropertyChanged(() => Column4Text);
			}
		}
		private string _column5Text = string.Empty;
		public string Column5Text
		{
			get { return _column5Text; }
			set
			{
				this._column5Text = value;
				RaisePropertyChanged(() => Column5Text);
			}
		}
		private string _column6Text = string.Empty;
		public string Column6Text
		{
			get { return _column6Text; }
			set
			{
				this._column6Text = value;
				RaisePropertyChanged(() => Column6Text);
			}
		}

		/// <summary>
		/// Headers come from the displayed fleet's statistic settings. The count of non-empty
		/// labels becomes the column count, and header k is shown only when that count exceeds k -
		/// 1. For example, labels A, B and C give headers in columns 1 to 3, empty columns 4 to 6,
		/// and placeholder cells of three "x" values.
		/// </summary>
		private void SetColumns()
		{
			string[] labels = AppState.ConfigModules.GetFleetStatisticSettings(this.CurrentDisplayFleetSequenceNumber).ToStringArray(this.CurrentDisplayFleetSequenceNumber);
			int labelCount = labels.Where(x => !string.IsNullOrEmpty(x)).Count();
			_ColumnHeaderCount = labelCount;
			this.Column0_AText = AppState.Language.Area;
			this.Column1Text = labelCount > 0 && labels[0] != null ? labels[0].ToString() : string.Empty;
			this.Column2Text = labelCount > 1 && labels[1] != null ? labels[1].ToString() : string.Empty;
			this.Column3Text = labelCount > 2 && labels[2] != null ? labels[2].ToString() : string.Empty;
			this.Column4Text = labelCount > 3 && labels[3] != null ? labels[3].ToString() : string.Empty;
			this.Column5Text = labelCount > 4 && labels[4] != null ? labels[4].ToString() : string.Empty;
			this.Column6Text = labelCount > 5 && labels[5] != null ? labels[5].ToString() : string.Empty;
			this._EmptyStats = Enumerable.Repeat("x", _ColumnHeaderCount).ToArray();
			this.RaisePropertyChanged(() => AreaText);
		}
		#endregion

		#region sorting commands
		public ICommand SortColumnAreaNameCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					NextSort(SortByColumn.AreaName);
				});
			}
		}

		public ICommand SortColumnAreaNumberCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					NextSort(SortByColumn.AreaNumber);
				});
			}
		}

		public ICommand SortColumn1Command
		{
			get
			{
				return new MvxCommand(() =>
				{
					NextSort(SortByColumn.Column1);
				});
			}
		}

		public ICommand SortColumn2Command
		{
			get
			{
				return new MvxCommand(() =>
				{
					NextSort(SortByColumn.Column2);
				});
			}
		}

		public ICommand SortColumn3Command
		{
			get
			{
				return new MvxCommand(() =>
				{
					NextSort(SortByColumn.Column3);
				});
			}
		}

		public ICommand SortColumn4Command
		{
			get
			{
				return new MvxCommand(() =>
				{
					NextSort(SortByColumn.Column4);
				});
			}
		}

		public ICommand SortColumn5Command
		{
			get
			{
				return new MvxCommand(() =>
				{
					NextSort(SortByColumn.Column5);
				});
			}
		}

		public ICommand SortColumn6Command
		{
			get
			{
				return new MvxCommand(() =>
				{
					NextSort(SortByColumn.Column6);
				});
			}
		}

		/// <summary>
		/// Tapping a row selects its area for plotting, which recomputes the plot button.
		/// </summary>
		public ICommand StatsRowSelectedCommand
		{
			get
			{
				return new MvxCommand<RowData>((statsRowData) =>
				{
					this.SelectedArea = (short)statsRowData.AreaNumber;
				});
			}
		}
		#endregion
		#region sorting properties
		/// <summary>
		/// Each sort indicator shows only on the sorted column, only while a direction is set, and,
		/// except for the area number, only when that column has header text.
		/// </summary>
		public bool SortAreaNameVisible
		{
			get { return this.currentSortDirection != SortDirection.None && this.currentSortColumn == SortByColumn.AreaName && !String.IsNullOrWhiteSpace(this.Column0_AText); }
		}

		public bool SortAreaNumberVisible
		{
			get { return this.currentSortDirection != SortDirection.None && this.currentSortColumn == SortByColumn.AreaNumber; }
		}

		public bool Sort1Visible
		{
			get { return this.currentSortDirection != SortDirection.None && this.currentSortColumn == SortByColumn.Column1 && !String.IsNullOrWhiteSpace(this.Column1Text); }
		}

		public bool Sort2Visible
		{
			get { return this.currentSortDirection != SortDirection.None && this.currentSortColumn == SortByColumn.Column2 && !String.IsNullOrWhiteSpace(this.Column2Text); }
		}

		public bool Sort3Visible
		{
			get { return this.currentSortDirection != SortDirection.None && this.currentSortColumn == SortByColumn.Column3 && !String.IsNullOrWhiteSpace(this.Column3Text); }
		}

		public bool Sort4Visible
		{
			get { return this.currentSortDirection != SortDirection.None && this.currentSortColumn == SortByColumn.Column4 && !String.IsNullOrWhiteSpace(this.Column4Text); }
		}

		public bool Sort5Visible
		{
			get { return this.currentSortDirection != SortDirection.None && this.currentSortColumn == SortByColumn.Column5 && !String.IsNullOrWhiteSpace(this.Column5Text); }
		}

		public bool Sort6Visible
		{
			get { return this.currentSortDirection != SortDirection.None && this.currentSortColumn == SortByColumn.Column6 && !String.IsNullOrWhiteSpace(this.Column6Text); }
		}

		public string SortSvg
		{
			get
			{
				// Both descending and None give the down chevron; the visibility properties hide
				// the arrow when there is no sort.
				return (this.currentSortDirection == SortDirection.Ascending ? "chevronup" : "chevrondown");
			}
		}

		public string SortSvgAreaName
		{
			get
			{
				return (SortAreaNameVisible ? (this.currentSortDirection == SortDirection.Ascending ? "chevronup" : "chevrondown") : "");
			}
		}
		public string SortSvgAreaNumber
		{
			get
			{
				return (SortAreaNumberVisible ? (this.currentSortDirection == SortDirection.Ascending ? "chevronup" : "chevrondown") : "");
			}
		}

		/// <summary>
		/// Choosing a new column starts at descending, while choosing the same column again moves
		/// to the next direction. Every indicator is then re-raised, because the previously sorted
		/// column must hide its arrow.
		/// </summary>
		private void NextSort(SortByColumn column)
		{
			if (this.currentSortColumn != column)
			{
				currentSortColumn = column;
				currentSortDirection = SortDirection.Decending;
			}
			else
			{
				currentSortDirection = NextDirection(currentSortDirection);
			}

			RaisePropertyChanged(() => AreaStatistics);
			RaisePropertyChanged(() => SortAreaNameVisible);
			RaisePropertyChanged(() => SortAreaNumberVisible);
			RaisePropertyChanged(() => Sort1Visible);
			RaisePropertyChanged(() => Sort2Visible);
			RaisePropertyChanged(() => Sort3Visible);
			RaisePropertyChanged(() => Sort4Visible);
			RaisePropertyChanged(() => Sort5Visible);
			RaisePropertyChanged(() => Sort6Visible);
			RaisePropertyChanged(() => SortSvg);
			RaisePropertyChanged(() => SortSvgAreaName);
			RaisePropertyChanged(() => SortSvgAreaNumber);
		}

		/// <summary>
		/// The cycle is descending, then ascending, then none, then back to descending.
		/// </summary>
		private SortDirection NextDirection(SortDirection currentSortDirection)
		{
			if (currentSortDirection == SortDirection.Decending) { return SortDirection.Ascending; }
			else if (currentSortDirection == SortDirection.Ascending) { return SortDirection.None; }
			else { return SortDirection.Decending; }
		}
		#endregion

		/// <summary>
		/// One table row. Its properties are plain auto-properties that raise no change events
		/// themselves, so the computed colour properties are refreshed through
		/// RaiseAllPropertiesChanged.
		/// </summary>
		public class RowData : MvxNotifyPropertyChanged
        {
            public int AreaNumber{get;set;}
			public string Column0_A{get;set;}
			public string Column0_B{get;set;}
			public string Column1 {get;set;}
			public string Column2 {get;set;}
			public string Column3 {get;set;}
			public string Column4 {get;set;}
			public string Column5 {get;set;}
			public string Column6 { get; set; }

			/// <summary>
			/// One row of the stats table: the area number, its two label columns, and the statistics
			/// in columns 1 to 6 in order; columns past the given values stay empty.
			/// </summary>
			public static RowData ArrayToColumnData(int areaNumber, string column0A, string column0B, string[] columns)
			{
				// A null array or a position past its end gives an empty cell.
				string Column(int i) => columns != null && i < columns.Length ? columns[i] : "";
				return new RowData
				{
					AreaNumber = areaNumber,
					Column0_A = column0A,
					Column0_B = column0B,
					Column1 = Column(0),
					Column2 = Column(1),
					Column3 = Column(2),
					Column4 = Column(3),
					Column5 = Column(4),
					Column6 = Column(5),
				};
			}

			public bool IsSoftmeterShowing
			{
				get
				{
					return AppState.SoftMeter.IsVisible;
				}
			}

			public bool IsSoftmeterHidden
			{
				get
				{
					return AppState.SoftMeter.IsInvisible;
				}
			}

			/// <summary>
			/// While the vehicle is on a roster, a positive area outside that roster's areas gets
			/// the standard background; every other row gets the highlight colour.
			/// DarkBackgroundColor below follows the same rule.
			/// </summary>
			public Color LightBackgroundColor
			{
				get
				{
					if (AppState.Vehicle.OnRoster &&
						AreaNumber > 0 &&
						AppState.Vehicle.TryGetCurrentRoster(out var roster) &&
						!roster.AllAreas.Contains(AreaNumber))
					{
						return Color_StandardBackground;
					}
					return Color_MidGreyBlue;
				}
			}

			public Color DarkBackgroundColor
			{
				get
				{
					if (AppState.Vehicle.OnRoster &&
						AreaNumber > 0 &&
						AppState.Vehicle.TryGetCurrentRoster(out var roster) &&
						!roster.AllAreas.Contains(AreaNumber))
					{
						return Color_StandardBackground;
					}
					return Color_StandardOverlay;
				}
			}

			/// <summary>
			/// The plotted area is marked as confirmed. Otherwise the row is marked plottable only
			/// when the vehicle has privilege for the area, the area is plottable, and it is within
			/// plotting distance of the current position; all other rows are transparent.
			/// </summary>
			public Color PlotBackgroundColor
			{
				get
				{
					if(AppState.Vehicle.IsPlotted && AppState.Vehicle.PlottedAreaRankNumber == this.AreaNumber)
					{
						return Color_Confirm;
					}
					if (AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative((short)AreaNumber) &&
						AppState.ConfigModules.AreaSettings.IsPlottableArea(AreaNumber))
					{
						if(AppState.ConfigModules.IsAreaWithinPlottingDistance((short)AreaNumber, AppState.Location.Current.MifXY))
						{
							return Color_Plottable;
						}
					}
					return Color_Transparent;
				}
			}
		}
		#endregion
	}
}
