using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

namespace ObdaZo.Messages
{
  /// <summary>
  /// Sent from the meter to the Fleet (FARE).
  ///
  /// This class defines the fleet meter sends to the dispatch system via one of
  /// communication gateways (e.g. Cloud).
  ///
  /// The outer fleet meter message has the following structure:
  /// - meter status: JSON enum encoded into a string
  /// - fare message: JSON object encoding current details on the fare
  /// - trip message: JSON object encoding details of the current trip.
  /// </summary>
  public record MeterMessage
  {
    /// <summary>
    /// Status, fare and trip are set only here because their setters are private; the custom text
    /// fields are init-only and default to empty.
    /// </summary>
    public MeterMessage(MeterStatus status, FareMessage fare,
      TripMessage trip)
    {
      Status = status;
      Fare = fare;
      Trip = trip;
    }

    public string CustomMessage { get => custom_message; init => custom_message = value; }
    public string CustomNote { get => custom_note; init => custom_note = value; }
    public string CustomRemark { get => custom_remark; init => custom_remark = value; }
    public MeterStatus Status { get => status; private set => status = value; }
    public FareMessage Fare { get => fare; private set => fare = value; }
    public TripMessage Trip { get => trip; private set => trip = value; }

    MeterStatus status;
    FareMessage fare;
    TripMessage trip;

    /// <summary>
    /// Explicitly declare the custom message fields to make it possible to
    /// skip them during deserialization.
    /// </summary>
    readonly string custom_message = "";
    readonly string custom_note = "";
    readonly string custom_remark = "";

    /// <summary>
    /// Helper method to assist dispatch system in determining whether a
    /// meter status indicates an ongoing metered trip.
    /// </summary>
    public bool IsMeterStarted =>
      Status switch
      {
        MeterStatus.MeterOn => true,
        MeterStatus.MeterResume => true,
        MeterStatus.MeterPause => true,
        MeterStatus.MeterUnknown => false,
        MeterStatus.MeterOff => false,
        MeterStatus.MeterReady => false,
        MeterStatus.MeterNotForHire => false,
        _ => false
      };

    /// <summary>
    /// Replaces the record's generated member listing; returning true tells the generated ToString
    /// that members were written. Fare and Trip print through their own ToString.
    /// </summary>
    protected virtual bool PrintMembers(StringBuilder builder)
    {
      builder.Append("Status = ");
      builder.Append(Status.ToString());
      builder.Append(", Fare = ");
      builder.Append(Fare);
      builder.Append(", Trip = ");
      builder.Append(Trip);
      builder.Append(", CustomMessage = ");
      builder.Append(CustomMessage);
      builder.Append(", CustomNote = ");
      builder.Append(CustomNote);
      builder.Append(", CustomRemark = ");
      builder.Append(CustomRemark);
      builder.Append(", IsMeterStarted = ");
      // A paused meter reports true, and any status outside the listed ones reports false.
      builder.Append(IsMeterStarted.ToString());
      return true;
    }
  }

  public record MeterTariffSchedule()
  {
    /// <summary>
    /// Explicitly declare the properties.
    /// </summary>
    readonly TimeSpan start_time = TimeSpan.Zero;
    /// <summary>
    /// Because EndTime is exclusive and TimeOfDay is always under 24 hours, these defaults cover
    /// every time of day.
    /// </summary>
    readonly TimeSpan end_time = TimeSpan.FromDays(1);

    /// <summary>
    /// The days of the week for which this schedule applies.
    /// </summary>
    public ImmutableHashSet<DayOfWeek> Days = ImmutableHashSet<DayOfWeek>.Empty;

    /// <summary>
    /// The start time for this schedule.
    /// </summary>
    public TimeSpan StartTime { get => start_time; init => start_time = value; }

    /// <summary>
    /// The end time for this schedule.
    /// </summary>
    public TimeSpan EndTime { get => end_time; init => end_time = value; }

    /// <summary>
    /// Checks whether Local Time matches this schedule.
    /// </summary>
    public bool MatchesSchedule(DateTime time_local)
    {
      // An empty Days set never matches. StartTime is inclusive and EndTime exclusive, so
      // 08:00–17:00 matches 16:59 but not 17:00.
      return Days.Contains(time_local.DayOfWeek)
        && time_local.TimeOfDay >= StartTime
        && time_local.TimeOfDay < EndTime;
    }

    public override string ToString()
    {
      // Sorting by enum value runs from Sunday (0) to Saturday (6), so a run never wraps from
      // Saturday to Sunday.
      var dayOrder = Days.OrderBy(d => (int)d).ToList();
      var dayList = dayOrder.Select(d => d.ToString()).ToList();
      var ranges = new List<string>();
      for (int i = 0; i < dayList.Count; i++)
      {
        var start = dayList[i];
        // A run grows while the next day's value is exactly one more; Mon, Tue, Wed, Fri gives
        // "Mon–Wed, Fri".
        while (i + 1 < dayList.Count &&
               (int)Enum.Parse<DayOfWeek>(dayList[i + 1]) ==
               (int)Enum.Parse<DayOfWeek>(dayList[i]) + 1)
        {
          i++;
        }
        var end = dayList[i];

        if (start == end)
          ranges.Add(start[..3]); // EG. "Mon"
        else
          ranges.Add(start[..3] + "–" + end[..3]); // EG. "Mon–Fri"
      }
      var days = string.Join(", ", ranges);

      // The hh format shows only the hours component, so the default one-day EndTime prints as
      // 00:00.
      return $"{StartTime:hh\\:mm}-{EndTime:hh\\:mm}" + "= " + days;
    }
  }
}
