
/*
 * Holds one area's rules as a bit-flag word plus numeric limits, and converts them to and from a
 * length-prefixed byte record. The flag word decides which optional timing bytes appear in the
 * record; Parse fills the fields from the bytes and ToStream writes them back with the same
 * scaling. Each flag property reads or toggles one bit of the shared word, and derived properties
 * such as IsPlottable combine those flags with the vehicle, roster and plot settings held in
 * AppState.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration;

public class AreaSetting
{
  /// <summary>
  /// The maximum plotted cars value travels as a count of steps of this size: byte 4 reads as 20
  /// cars, and 22 cars writes as byte 4 because integer division drops the remainder.
  /// </summary>
  private const int MAXIMUM_PLOTTED_CARS_STEP_SIZE = 5;

  /// <summary>
  /// Backs every boolean property and also holds the presence bits that decide whether the optional
  /// timing bytes are read or written.
  /// </summary>
  private AreaSettingsFlags _AreaRuleFlags;
  /// <summary>
  /// These three fields hold seconds, not 15-second units: Parse multiplies the byte by 15 and
  /// ToStream divides by 15, e.g. byte 8 becomes 120.
  /// </summary>
  private int _AutoDeplotTime15Seconds;
  private int _LeaveAreaAlertAfterAutoDeplotTime15Seconds;
  private int _BlockPlotAfterLeaveTime15Seconds;
  /// <summary>
  /// Kept in raw 500 m units; DriverDestinationMinimumDistance_m scales it.
  /// </summary>
  private byte _DriverDestinationMinimumDistance500m;

  /// <summary>
  /// Counts the bytes after the size byte itself, as read by Parse.
  /// </summary>
  public int RecordSize { get; private set; }

  public int AreaNumber { get; private set; }

  public int ShortJobRewardPlotDistance_Meters { get; private set; }

  /// <summary>
  /// Recomputed from the distance by the city fleet settings on each read.
  /// </summary>
  public TimeSpan ShortJobRewardTimeLimit =>
    AppState.CityFleetSettings.ComputeShortJobRewardTimeLimit(ShortJobRewardPlotDistance_Meters);

  /// <summary>
  /// Localised rank or area word, a space, then the number.
  /// </summary>
  public string AreaRankNumberText => (IsRank ? AppState.Language.Rank : AppState.Language.Area) + " " + AreaNumber.ToString();

  public bool IsRank
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.IsRank) == AreaSettingsFlags.IsRank;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.IsRank;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.IsRank;
    }
  }

  public bool DoNotAnswerGPSRings
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.DoNotAnswerGPSRings) == AreaSettingsFlags.DoNotAnswerGPSRings;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.DoNotAnswerGPSRings;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.DoNotAnswerGPSRings;
    }
  }

  /// <summary>
  /// Plottable only when the area is not GPS-dispatch-only, the vehicle's plot settings do not hide
  /// its kind (rank or area), and the current roster does not exclude it.
  /// </summary>
  public bool IsPlottable =>
    !IsGPSDispatchOnly
    && !(IsRank
      ? AppState.ConfigModules.VehicleSettings.PlotSettings.Is_Rank_PlotHidden
      : AppState.ConfigModules.VehicleSettings.PlotSettings.Is_Area_PlotHidden)
    && !IsRosterProhibited;

  /// <summary>
  /// True only when the vehicle is on a roster, a current roster is found and its areas omit this
  /// number; if no roster is found, nothing is prohibited.
  /// </summary>
  public bool IsRosterProhibited =>
    AppState.Vehicle.OnRoster
    && AppState.Vehicle.TryGetCurrentRoster(out Payload.Roster? roster)
    && !roster.AllAreas.Contains(AreaNumber);

  private bool IsGPSDispatchOnly
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.GPSDispatchOnly) == AreaSettingsFlags.GPSDispatchOnly;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.GPSDispatchOnly;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.GPSDispatchOnly;
    }
  }

  /// <summary>
  /// Simply the inverse of the NoPriorityPlot bit.
  /// </summary>
  public bool IsPriorityPlotAllowed => !NoPriorityPlot;

  public bool NoPriorityPlot
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.NoPriorityPlot) == AreaSettingsFlags.NoPriorityPlot;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.NoPriorityPlot;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.NoPriorityPlot;
    }
  }

  public bool ExcludeFromStats
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.ExcludeFromStatsDisplay) == AreaSettingsFlags.ExcludeFromStatsDisplay;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.ExcludeFromStatsDisplay;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.ExcludeFromStatsDisplay;
    }
  }

  public bool DoNotSendStatusReports
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.DoNotSendStatusReport) == AreaSettingsFlags.DoNotSendStatusReport;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.DoNotSendStatusReport;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.DoNotSendStatusReport;
    }
  }

  public bool IgnoreGForceEvents
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.IgnoreGForceEvents) == AreaSettingsFlags.IgnoreGForceEvents;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.IgnoreGForceEvents;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.IgnoreGForceEvents;
    }
  }

  public bool IgnoreExcessiveIdleEvents
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.IgnoreExcessiveIdleEvents) == AreaSettingsFlags.IgnoreExcessiveIdleEvents;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.IgnoreExcessiveIdleEvents;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.IgnoreExcessiveIdleEvents;
    }
  }

  public bool IgnoreIgnitionEvents
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.IgnoreIgnitionEvents) == AreaSettingsFlags.IgnoreIgnitionEvents;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.IgnoreIgnitionEvents;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.IgnoreIgnitionEvents;
    }
  }

  public bool IsMaintainPlotOnGPSLost
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.MaintainPlotOnGPSLost) == AreaSettingsFlags.MaintainPlotOnGPSLost;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.MaintainPlotOnGPSLost;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.MaintainPlotOnGPSLost;
    }
  }

  public bool IsAllowPlotOnGPSLost
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.AllowPlotOnGPSLost) == AreaSettingsFlags.AllowPlotOnGPSLost;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.AllowPlotOnGPSLost;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.AllowPlotOnGPSLost;
    }
  }

  public int MaximumPlottedCarsAllowed { get; private set; }

  /// <summary>
  /// A nonzero value also sets the matching presence bit so ToStream writes the byte; zero clears
  /// it and the byte is left out. The next two properties follow the same rule.
  /// </summary>
  public int AutoDeplotTime15Seconds
  {
    get => _AutoDeplotTime15Seconds;
    set
    {
      _AutoDeplotTime15Seconds = value;

      if (value != 0)
        _AreaRuleFlags |= AreaSettingsFlags.AutoDeplotTime15SecondsPresent;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.AutoDeplotTime15SecondsPresent;
    }
  }

  public int LeaveAreaAlertAfterAutoDeplotTime15Seconds
  {
    get => _LeaveAreaAlertAfterAutoDeplotTime15Seconds;
    set
    {
      _LeaveAreaAlertAfterAutoDeplotTime15Seconds = value;

      if (value != 0)
        _AreaRuleFlags |= AreaSettingsFlags.LeaveAreaAlertAfterAutoDeplotTime15SecondsPresent;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.LeaveAreaAlertAfterAutoDeplotTime15SecondsPresent;
    }
  }

  public int BlockPlotAfterLeaveTime15Seconds
  {
    get => _BlockPlotAfterLeaveTime15Seconds;
    set
    {
      _BlockPlotAfterLeaveTime15Seconds = value;

      if (value != 0)
        _AreaRuleFlags |= AreaSettingsFlags.BlockPlotAfterLeaveTime15SecondsPresent;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.BlockPlotAfterLeaveTime15SecondsPresent;
    }
  }

  public bool IsShortJobRewardPlotAllowedOnBookedTrip
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.ShortJobRewardPlotBooking) == AreaSettingsFlags.ShortJobRewardPlotBooking;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.ShortJobRewardPlotBooking;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.ShortJobRewardPlotBooking;
    }
  }
  public bool IsShortJobRewardPlotAllowedOnHail
  {
    get => (_AreaRuleFlags & AreaSettingsFlags.ShortJobRewardPlotHail) == AreaSettingsFlags.ShortJobRewardPlotHail;
    set
    {
      if (value)
        _AreaRuleFlags |= AreaSettingsFlags.ShortJobRewardPlotHail;
      else
        _AreaRuleFlags &= ~AreaSettingsFlags.ShortJobRewardPlotHail;
    }
  }

  public int ShortJobRewardPlotMaxDistance { get; private set; }

  /// <summary>
  /// These read-only flags can change only through a parsed flag word.
  /// </summary>
  public bool DoNotAllowDriverDestination => (_AreaRuleFlags & AreaSettingsFlags.DoNotAllowDriverDestination) == AreaSettingsFlags.DoNotAllowDriverDestination;

  public bool EnableAutomaticRankPlot => (_AreaRuleFlags & AreaSettingsFlags.EnableAutomaticRankPlot) == AreaSettingsFlags.EnableAutomaticRankPlot;

  /// <summary>
  /// E.g. a stored 3 gives 1500 m.
  /// </summary>
  public int DriverDestinationMinimumDistance_m => _DriverDestinationMinimumDistance500m * 500;

  public AreaSetting()
  {
  }

  /// <summary>
  /// Builds the body in a scratch stream first, so its length is known before the leading size byte
  /// is written.
  /// </summary>
  public void ToStream(Stream stream)
  {
    using (MemoryStream areaSettingsStream = new MemoryStream())
    {
      MoreFlags moreFlags = new MoreFlags((uint)_AreaRuleFlags);

      byte[] moreFlagsBytes = moreFlags.ToBytes();

      // The area number is written big-endian over two bytes, matching Parse.
      areaSettingsStream.WriteByte((byte)(AreaNumber >> 8));
      areaSettingsStream.WriteByte((byte)(AreaNumber));
      areaSettingsStream.Write(moreFlagsBytes, 0, moreFlagsBytes.Length);
      // Maximum cars, reward distance and driver-destination byte are always written, so every
      // record from ToStream carries the full tail that Parse checks for.
      areaSettingsStream.WriteByte((byte)(MaximumPlottedCarsAllowed / MAXIMUM_PLOTTED_CARS_STEP_SIZE));

      if ((_AreaRuleFlags & AreaSettingsFlags.AutoDeplotTime15SecondsPresent) != 0)
      {
        areaSettingsStream.WriteByte((byte)(AutoDeplotTime15Seconds / 15));
      }

      if ((_AreaRuleFlags & AreaSettingsFlags.LeaveAreaAlertAfterAutoDeplotTime15SecondsPresent) != 0)
      {
        areaSettingsStream.WriteByte((byte)(LeaveAreaAlertAfterAutoDeplotTime15Seconds / 15));
      }

      if ((_AreaRuleFlags & AreaSettingsFlags.BlockPlotAfterLeaveTime15SecondsPresent) != 0)
      {
        areaSettingsStream.WriteByte((byte)(BlockPlotAfterLeaveTime15Seconds / 15));
      }

      areaSettingsStream.WriteByte((byte)(ShortJobRewardPlotDistance_Meters >> 8));
      areaSettingsStream.WriteByte((byte)(ShortJobRewardPlotDistance_Meters));
      areaSettingsStream.WriteByte((byte)_DriverDestinationMinimumDistance500m);

      // The prefix is the body length without the prefix byte, which is what Parse reads as
      // RecordSize.
      stream.WriteByte((byte)areaSettingsStream.Length);

      byte[] rawArrayData = areaSettingsStream.ToArray();
      stream.Write(rawArrayData, 0, rawArrayData.Length);
    }
  }

  /// <summary>
  /// Reads one record starting at byteIndex and leaves byteIndex on the byte after it; fields
  /// missing from a short record keep their previous values.
  /// </summary>
  public void Parse(byte[] sourceBytes, ref int byteIndex)
  {
    RecordSize = sourceBytes[byteIndex++];

    // Measured after the size byte, so RecordSize covers only the body.
    int startByteIndex = byteIndex;

    AreaNumber = sourceBytes[byteIndex++] << 8;
    AreaNumber |= sourceBytes[byteIndex++];

    MoreFlags moreFlags = new MoreFlags();
    // MoreFlags.Parse moves byteIndex past however many flag bytes it consumes.
    moreFlags.Parse(sourceBytes, ref byteIndex);

    _AreaRuleFlags = (AreaSettingsFlags)moreFlags.ToUInt32();

    IsRank = _AreaRuleFlags.HasFlag(AreaSettingsFlags.IsRank);
    DoNotAnswerGPSRings = _AreaRuleFlags.HasFlag(AreaSettingsFlags.DoNotAnswerGPSRings);
    NoPriorityPlot = _AreaRuleFlags.HasFlag(AreaSettingsFlags.NoPriorityPlot);
    ExcludeFromStats = _AreaRuleFlags.HasFlag(AreaSettingsFlags.ExcludeFromStatsDisplay);
    DoNotSendStatusReports = _AreaRuleFlags.HasFlag(AreaSettingsFlags.DoNotSendStatusReport);
    IgnoreExcessiveIdleEvents = _AreaRuleFlags.HasFlag(AreaSettingsFlags.IgnoreExcessiveIdleEvents);
    IgnoreGForceEvents = _AreaRuleFlags.HasFlag(AreaSettingsFlags.IgnoreGForceEvents);
    IgnoreIgnitionEvents = _AreaRuleFlags.HasFlag(AreaSettingsFlags.IgnoreIgnitionEvents);

    // A record that ends right after the flags is accepted and leaves the numeric fields
    // unchanged. Otherwise the fields follow ToStream's order, and each timing byte is read only
    // when its presence bit is set.
    if (byteIndex < (startByteIndex + RecordSize))
    {
      MaximumPlottedCarsAllowed = sourceBytes[byteIndex++] * MAXIMUM_PLOTTED_CARS_STEP_SIZE;

      if ((_AreaRuleFlags & AreaSettingsFlags.AutoDeplotTime15SecondsPresent) != 0)
      {
        // The backing fields are set directly, so the flag word keeps exactly the bits read from
        // the record.
        _AutoDeplotTime15Seconds = sourceBytes[byteIndex++] * 15;
      }

      if ((_AreaRuleFlags & AreaSettingsFlags.LeaveAreaAlertAfterAutoDeplotTime15SecondsPresent) != 0)
      {
        _LeaveAreaAlertAfterAutoDeplotTime15Seconds = sourceBytes[byteIndex++] * 15;
      }

      if ((_AreaRuleFlags & AreaSettingsFlags.BlockPlotAfterLeaveTime15SecondsPresent) != 0)
      {
        _BlockPlotAfterLeaveTime15Seconds = sourceBytes[byteIndex++] * 15;
      }

      ShortJobRewardPlotDistance_Meters = sourceBytes[byteIndex++] << 8;
      ShortJobRewardPlotDistance_Meters |= sourceBytes[byteIndex++];

      // The driver-destination byte is read only if the record still has room for it, so records
      // without it still parse.
      if (byteIndex < (startByteIndex + RecordSize))
      {
        _DriverDestinationMinimumDistance500m = sourceBytes[byteIndex++];
      }
    }

    // Jumping to start + RecordSize skips any bytes beyond the known fields, e.g. RecordSize 12
    // with the body starting at 5 leaves byteIndex at 17 whatever was read.
    byteIndex = startByteIndex + RecordSize;
  }
}
