/*
 * FriendlyFormatter turns raw values into display text. Passed to string.Format as the provider,
 * it receives each placeholder in Format, which tries the built-in keys and plugins, then the key
 * replacers, then standard .NET formatting. Every distance and speed branch reads the static
 * DistanceUnit, so changing it changes output everywhere. Replacers and plugins are static and
 * shared by every instance. AdvancedRosterInfo pairs an area number with roster flags and exposes
 * each flag as a boolean.
 */
using System;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Instances hold no state of their own, since every table and setting is static, so
    /// SharedInstance can serve all callers.
    /// </summary>
    public class FriendlyFormatter : System.IFormatProvider, System.ICustomFormatter
    {
        /// http://www.bipm.org/en/publications/si-brochure/chapter3/3-1/table10.html
        public const double METRE_PER_MILE = 1609.344;
        
        /// <summary>
        /// Plugins are asked in the order they were added, only for keys the built-in switch does
        /// not match, and the first non-null answer wins.
        /// </summary>
        public static void AddPlugin(IFriendlyFormatterPlugin plugin)
        {
            _plugins.Add(plugin);
        }

        public static readonly FriendlyFormatter SharedInstance = new FriendlyFormatter();

        /// <summary>
        /// Both imperial choices show miles for speed, odometer and lifetime distance. They differ
        /// only in the short-range unit, feet or yards, used below 100 of that unit.
        /// </summary>
        public enum DistanceUnits
        {
            Metric,
            ImperialFeet,
            ImperialYards
        }

        /// <summary>
        /// How should distances be formatted.
        /// </summary>
        public static DistanceUnits DistanceUnit { get; set; } = DistanceUnits.Metric;

        /// http://www.bipm.org/en/publications/si-brochure/chapter3/3-1/table8.html
        public static readonly decimal FEET_PER_YARD = 3M; // exact
        public static readonly decimal FEET_PER_METRE = 3.2808399M; // actually: 3.280839895013123359580052493m

        /// <summary>
        /// Static initializers run in text order, so each derived constant must stay below the
        /// values it divides by. Moved above them, it would divide by zero inside the type
        /// initializer. This value also inherits the rounding of FEET_PER_METRE.
        /// </summary>
        public static readonly decimal METRE_PER_FEET = 1/FEET_PER_METRE;
        /// http://www.bipm.org/en/publications/si-brochure/chapter3/3-1/table9.html
        public static readonly decimal METRE_PER_YARD = FEET_PER_YARD * METRE_PER_FEET;

        /// <summary>
        /// Works out to FEET_PER_METRE / 3, about 1.0936133 yards per metre.
        /// </summary>
        public static readonly decimal YARD_PER_METRE = 1/METRE_PER_YARD;
        /// http://www.bipm.org/en/publications/si-brochure/chapter3/3-1/table10.html
        public static readonly decimal FEET_PER_MILE = 5280.0M; // exact
        public static readonly decimal MILE_PER_FEET = 1/FEET_PER_MILE;

        public static readonly decimal YARD_PER_MILE = 1760.0M; // exact
        public static readonly decimal MILE_PER_YARD = 1/YARD_PER_MILE;

        /// <summary>
        /// Maps a format key to the format string used after FormatArg rejects that key. Adding the
        /// same key again overwrites the earlier entry.
        /// </summary>
        private static Dictionary<string, string> _formatReplacers = new Dictionary<string, string>();
        private static List<IFriendlyFormatterPlugin> _plugins = new List<IFriendlyFormatterPlugin>();


        /// <summary>
        /// Returning itself for ICustomFormatter is what makes string.Format send each placeholder
        /// to Format. Any other request gets null, so the default culture formatting applies.
        /// </summary>
        public object GetFormat(System.Type formatType)
        {
            if(formatType == typeof(System.ICustomFormatter))
                return this;
            return null;
        }

        /// <summary>
        /// Zero gives an empty string, one gives "1 Hour", and larger counts add an s, so 3 gives
        /// "3 Hours".
        /// </summary>
        private string pluralise(int count, string text)
        {
            switch (count)
            {
            case 0:
                return String.Empty;
            case 1:
                return "1 " + text;
            default:
                return count + " " + text + "s";
            }
        }

        /// <summary>
        /// Adds the format replacer.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="replace">Replace.</param>
        public static void AddFormatReplacer(string key, string replace)
        {
            // A replacer only matters for keys that neither FormatArg nor a plugin handles,
            // because Format looks replacers up only after the first attempt returns null.
            FriendlyFormatter._formatReplacers[key] = replace;
        }

        /// <summary>
        /// The format is the text after the colon in a placeholder, or null when none is given. In
        /// that case FormatArg returns null, no replacer can match, and the IFormattable branch
        /// formats the argument.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider = null)
        {
            // FormatArg returns null for unknown keys, so the replacer and fallback branches below
            // handle them.
            var result = this.FormatArg(format, arg);
            if (result == null)
            {
                // Only a key equal to the current format under ordinal, case-sensitive comparison
                // swaps the format for its replacement.
                foreach (var key in FriendlyFormatter._formatReplacers.Keys)
                {
                    if (format == key)
                    {
                        format = FriendlyFormatter._formatReplacers[key];
                    }
                }

                // The second attempt runs on the replaced format, so a replacer can point a custom
                // key at a built-in one such as "distance".
                result = this.FormatArg(format, arg);
                if (result == null && format != null)
                {
                    // A bare specifier is wrapped as a placeholder, so "N2" becomes "{0:N2}". A
                    // format that already has braces is used as a composite string with arg as
                    // item 0. Both paths use the current culture, not this formatter.
                    if (format.IndexOf('{') == -1 && format.IndexOf('}') == -1)
                        format = "{0:" + format + "}";
                    result = string.Format(format, arg);
                }
                else if (format == null)
                {
                    // With no format at all, IFormattable values use the provider passed in, and
                    // other values use ToString.
                    var formattableArg = arg as IFormattable;
                    if (formattableArg != null)
                        result = formattableArg.ToString(format, formatProvider);
                    else
                        result = arg.ToString();
                }
            }

            return result ?? "";
        }

        /// <summary>
        /// Returns null for keys it does not handle, including a null format, so Format can go on
        /// to replacers and fallbacks. An empty string means the key matched but had nothing to
        /// show, such as "trim" on a non-string, and it stops the fallback.
        /// </summary>
        private string FormatArg(string format, object arg)
        {
            switch (format)
            {
            // Treats arg as metres per second. 10 gives "36.0 KPH", or 10 × 3600 / 1609.344 ≈
            // 22.37, shown as "22.4 MPH".
            case "speed":
                var speed = Convert.ToDouble(arg);
                string speedText;
                switch (FriendlyFormatter.DistanceUnit)
                {
                case FriendlyFormatter.DistanceUnits.ImperialFeet:
                        speedText = string.Format("{0:0.0} MPH", (speed * 3600L) / METRE_PER_MILE);
                        break;
                case FriendlyFormatter.DistanceUnits.ImperialYards:
                    speedText = string.Format("{0:0.0} MPH", (speed * 3600L) / METRE_PER_MILE);
                    break;
                default:
                    speedText = string.Format("{0:0.0} KPH", speed * 3.6);
                    break;
                }
                return speedText;
            case "odometer":
                // Convert.ToInt64 rounds a fractional arg to a whole metre first. 12345 gives
                // "12.3 km", or 12345 / 1609.344 ≈ 7.67, shown as "7.7 mi".
                var distance = Convert.ToInt64(arg);
                string distanceText;
                switch (FriendlyFormatter.DistanceUnit)
                {
                case FriendlyFormatter.DistanceUnits.ImperialFeet:
                case FriendlyFormatter.DistanceUnits.ImperialYards:
                    distanceText = string.Format("{0:0.0} mi", distance / FriendlyFormatter.METRE_PER_MILE);
                    break;
                default:
                    distanceText = string.Format("{0:0.0} km", distance / 1000.0);
                    break;
                }
                return distanceText;
            case "odometer_highres":
                // Same as odometer with two decimals: 1500 gives "1.50 km" or "0.93 mi".
                var fdistance = Convert.ToInt64(arg);
                string fdistanceText;
                switch (FriendlyFormatter.DistanceUnit)
                {
                case FriendlyFormatter.DistanceUnits.ImperialFeet:
                case FriendlyFormatter.DistanceUnits.ImperialYards:
                    fdistanceText = string.Format("{0:0.00} mi", fdistance / FriendlyFormatter.METRE_PER_MILE);
                    break;
                default:
                    fdistanceText = string.Format("{0:0.00} km", fdistance / 1000.0);
                    break;
                }
                return fdistanceText;

            case "distance":
                switch (FriendlyFormatter.DistanceUnit)
                {
                case FriendlyFormatter.DistanceUnits.ImperialFeet:
                    return this.DistanceImperialFeetText(arg);
                case FriendlyFormatter.DistanceUnits.ImperialYards:
                    return this.DistanceImperialYardsText(arg);
                default:
                    return this.DistanceMetresText(arg);
                }
            case "distance_lifetime":
                // Yields a bare number with two decimals and no unit. DistanceUnitAbbreviation
                // returns the unit that matches the current setting.
                switch (FriendlyFormatter.DistanceUnit)
                {
                case FriendlyFormatter.DistanceUnits.ImperialFeet:
                    return this.DistanceImperialFeetAsMilesText(arg);
                case FriendlyFormatter.DistanceUnits.ImperialYards:
                    return this.DistanceImperialYardAsMilesText(arg);
                default:
                    return this.DistanceMetresAsKilometersText(arg);
                }

            // These three keys fix the unit no matter what DistanceUnit is set to.
            case "distance_meters":
                return this.DistanceMetresText(arg);
            case "distance_feet":
                return this.DistanceImperialFeetText(arg);
            case "distance_yards":
                return this.DistanceImperialYardsText(arg);

            // A numeric arg counts seconds, at 10,000,000 ticks each. 93784 is 1 day 2 h 3 min 4 s
            // and gives "1 days 02:03:04", while anything under a day shows only hh:mm:ss.
            case "seconds_duration_short":
                TimeSpan tts;
                if (arg is TimeSpan)
                    tts = (TimeSpan)arg;
                else
                {
                    var seconds = Convert.ToInt64(arg);
                    tts = new TimeSpan(seconds * 10000000L);
                }

                if ((int)tts.TotalDays > 0)
                    return string.Format("{0:0} days {1:00}:{2:00}:{3:00}", (int)tts.TotalDays, tts.Hours, tts.Minutes, tts.Seconds);

                return string.Format("{0:00}:{1:00}:{2:00}", tts.Hours, tts.Minutes, tts.Seconds);

            // Like seconds_duration_short, but the hours field is dropped when it is zero, so 125
            // gives "02:05".
            case "minutes_seconds_duration_short":
                TimeSpan tts2;
                if (arg is TimeSpan)
                    tts2 = (TimeSpan)arg;
                else
                {
                    var seconds = Convert.ToInt64(arg);
                    tts2 = TimeSpan.FromSeconds(seconds);
                }

                if ((int)tts2.TotalDays > 0)
                    return string.Format("{0:0} days {1:00}:{2:00}:{3:00}", (int)tts2.TotalDays, tts2.Hours, tts2.Minutes, tts2.Seconds);

                if (tts2.Hours > 0)
                {
                    return string.Format("{0:00}:{1:00}:{2:00}", tts2.Hours, tts2.Minutes, tts2.Seconds);
                }

                return string.Format("{0:00}:{1:00}", tts2.Minutes, tts2.Seconds);

            // Hours come from TotalHours, so they are not capped at 23. 90061 s, which is 1 day 1
            // h 1 min 1 s, gives "25 Hours 1 Minute 1 Second".
            case "seconds_duration":
                TimeSpan time;
                if (arg is TimeSpan)
                    time = (TimeSpan)arg;
                else
                {
                    var seconds = Convert.ToInt64(arg);
                    time = new TimeSpan(seconds * (long)TimeSpan.TicksPerSecond);
                }
                // A zero part leaves its separating spaces behind, so 300 s gives " 5 Minutes ".
                return string.Format("{0} {1} {2}", pluralise((int)time.TotalHours, "Hour"), pluralise(time.Minutes, "Minute"), pluralise(time.Seconds, "Second"));
            // A numeric arg is multiplied by TicksPerMinute, so it is read as minutes: 135 gives
            // "2 Hours 15 Minutes".
            case "minutes_duration":
                TimeSpan time2;
                if (arg is TimeSpan)
                    time2 = (TimeSpan)arg;
                else
                {
                    var seconds = Convert.ToInt64(arg);
                    time2 = new TimeSpan(seconds * (long)TimeSpan.TicksPerMinute);
                }
                return string.Format("{0} {1}", pluralise((int)time2.TotalHours, "Hour"), pluralise(time2.Minutes, "Minute"));
            case "OnOff":
                if (Convert.ToBoolean(arg))
                    return "On";
                return "Off";

            // A number maps 0 to Off, one specific code to Tamper and any other value to On. A
            // non-numeric string makes Convert.ToInt32 throw FormatException, and the catch then
            // reads the string as a boolean, so "True" gives On.
            case "OnOffTamper":
                try
                {
                    switch (Convert.ToInt32(arg))
                    {
                    case 0:
                        return "Off";
                    case 184598253:
                        return "Tamper";
                    default:
                        return "On";
                    }
                }
                catch (System.FormatException)
                {
                    if (Convert.ToBoolean(arg))
                        return "On";

                    return "Off";
                }
            case "currency":
                // Formats through this formatter again, with key "c". Unless a plugin or replacer
                // claims "c", FormatArg returns null and the fallback wraps it as "{0:c}", giving
                // a currency string in the current culture.
                return string.Format(this, "{0:c}", Convert.ToDecimal(arg));

            case "trim":
                var s = arg as string;
                if (s == null)
                    break;
                return s.Trim();
            default:
                if (format == null)
                    return null;
                // Plugins receive both the lower-cased key and the original format, so they can
                // match either way.
                var lowerKey = format.ToLower();
                foreach (var plugin in _plugins)
                {
                    var pluginResult = plugin.FriendlyFormat(this, lowerKey, format, arg);
                    if (pluginResult != null)
                        return pluginResult;
                }
                return null;
            }

            return "";
        }

        /// <summary>
        /// arg is in metres. 20 m ≈ 65.6 ft shows "66 ft", but 31 m ≈ 101.7 ft passes 100 ft and
        /// shows "0.0 mi".
        /// </summary>
        private string DistanceImperialFeetText(object arg)
        {
            long distance = Convert.ToInt64(arg);
            decimal feet = (decimal)distance * FriendlyFormatter.FEET_PER_METRE;

            if (feet < 100)
                return string.Format("{0:0} ft", feet);
            return string.Format("{0:0.0} mi", feet * FriendlyFormatter.MILE_PER_FEET);
        }

        /// <summary>
        /// Same conversion without the short-range case or a unit label: 16093 m gives "10.00".
        /// </summary>
        private string DistanceImperialFeetAsMilesText(object arg)
        {
            long distance = Convert.ToInt64(arg);
            decimal feet = (decimal)distance * FriendlyFormatter.FEET_PER_METRE;

            return string.Format("{0:0.00}", feet * FriendlyFormatter.MILE_PER_FEET);
        }

        /// <summary>
        /// Below 100 yd, about 91 m, yards are shown, and miles above that. 200 m ≈ 218.7 yd gives
        /// "0.1 mi".
        /// </summary>
        private string DistanceImperialYardsText(object arg)
        {
            long distance = Convert.ToInt64(arg);
            decimal yards = (decimal)distance * FriendlyFormatter.YARD_PER_METRE;
            if (yards < 100)
                return string.Format("{0:0} yd", yards);
            return string.Format("{0:0.0} mi", yards * FriendlyFormatter.MILE_PER_YARD);
        }

        private string DistanceImperialYardAsMilesText(object arg)
        {
            long distance = Convert.ToInt64(arg);
            decimal yards = (decimal)distance * FriendlyFormatter.YARD_PER_METRE;

            return string.Format("{0:0.00}", yards * FriendlyFormatter.MILE_PER_YARD);
        }

        /// <summary>
        /// Whole metres below 100, otherwise kilometres with one decimal: 99 gives "99 m" and 2500
        /// gives "2.5 km".
        /// </summary>
        private string DistanceMetresText(object arg)
        {
            long distance = Convert.ToInt64(arg);
            if (distance < 100)
                return string.Format("{0:0} m", distance);
            return string.Format("{0:0.0} km", ((decimal)distance) / 1000.0M);
        }

        /// <summary>
        /// Always kilometres with two decimals and no unit: 12340 gives "12.34".
        /// </summary>
        private string DistanceMetresAsKilometersText(object arg)
        {
            long distance = Convert.ToInt64(arg);

            return string.Format("{0:0.00}", ((decimal)distance) / 1000.0M);
        }

        /// <summary>
        /// Both imperial settings share the mile label, matching the miles that speed, odometer and
        /// lifetime output use for them.
        /// </summary>
        public string DistanceUnitAbbreviation()
        {
            switch(FriendlyFormatter.DistanceUnit)
            {
            case FriendlyFormatter.DistanceUnits.ImperialFeet:
                return "MI";
            case FriendlyFormatter.DistanceUnits.ImperialYards:
                return "MI";
            default:
                return "KM";
            }
        }
    }

    /// <summary>
    /// Each property is true when RosterFlag shares any bit with that flag's enum value.
    /// </summary>
    public struct AdvancedRosterInfo
    {
        public RosterFlags RosterFlag;
        public short AreaNumber;

        public bool NotRosterCar { get { return (RosterFlag & RosterFlags.NotRosterCar) != 0; } }
        public bool PrimaryRosterCar { get { return (RosterFlag & RosterFlags.PrimaryRosterCar) != 0; } }
        public bool SecondaryRosterCar { get { return (RosterFlag & RosterFlags.SecondaryRosterCar) != 0; } }
        public bool TertiaryRosterCar { get { return (RosterFlag & RosterFlags.TertiaryRosterCar) != 0; } }
    }
}
