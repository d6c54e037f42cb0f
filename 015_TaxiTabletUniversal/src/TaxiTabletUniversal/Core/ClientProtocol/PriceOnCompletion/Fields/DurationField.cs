/*
 * A numeric field that holds a duration along with the unit its Value is expressed in. The unit is
 * written to and read from a Units XML attribute after the base field data. It picks the display
 * suffix and drives the older seconds-based accessors, which convert Value and SystemValue to and
 * from seconds by multiplying or dividing by 60 or 3600.
 */
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    [EditorDescription("Duration")]
    public class DurationField : NumberField, IDuration, INumber
    {
        private const string _XmlUnitsAttribute = "Units";


        private UnitsEnum _Units;
        /// <summary>
        /// The external internal. Generally the units will be set to what the system is coded to use internally..
        /// </summary>
        public UnitsEnum Units
        {
            get => _Units;
            set => _Units = value;
        }

        public DurationField()
             : this(null)
        {
        }

        public DurationField(string? id)
            : base(id, 0M, 7922816251426433759354395.0335M, 1.0M, 1.0M)
        {
        }

        public override void Save(XElement fieldElement)
        {
            base.Save(fieldElement);
            fieldElement.SetAttributeValue(_XmlUnitsAttribute, _Units.ToString());
        }
        public override void Load(XElement fieldElement)
        {
            base.Load(fieldElement);
            // A missing or unrecognised Units attribute leaves _Units at Seconds, because
            // Enum.TryParse writes the default value when it fails.
            Enum.TryParse<UnitsEnum>((string?)fieldElement.Attribute(_XmlUnitsAttribute), out _Units);
        }
        /// <summary>
        /// Shows CalculatedValue rather than Value. Any unit other than Minutes or Hours falls back
        /// to the Secs suffix.
        /// </summary>
        public override string FormattedValue => _Units switch
        {
            UnitsEnum.Minutes => $"{CalculatedValue} Mins",
            UnitsEnum.Hours => $"{CalculatedValue} Hours",
            _ => $"{CalculatedValue} Secs",
        };

        /// <summary>
        /// Deprecated: Replaced by <see cref="Value"/> with <see cref="Units"/> .Seconds.
        /// </summary>
        public decimal ValueInSeconds
        {
            get
            {
                // Example: a Value of 2 with Units set to Hours reads as 7200 seconds.
                return _Units switch
                {
                    UnitsEnum.Minutes => Value * 60,
                    UnitsEnum.Hours => Value * 60 * 60,
                    _ => Value
                };
            }
            set
            {
                // The reverse conversion: 90 seconds with Units set to Minutes stores a Value of
                // 1.5, since decimal division keeps the fraction.
                switch (_Units)
                {
                    case UnitsEnum.Minutes:
                        Value = value / 60;
                        break;
                    case UnitsEnum.Hours:
                        Value = value / 3600;
                        break;
                    default:
                        Value = value;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Deprecated: Replaced by <see cref="ObjectValue"/> as time values are now set in seconds.
        /// </summary>
        public override object ObjectValueInInternalUnits()
        {
            // Returns the seconds-converted Value, boxed as a decimal.
            return ValueInSeconds;
        }

        /// <summary>
        /// Deprecated: Replaced by <see cref="SystemValue"/> with <see cref="Units"/> .Seconds.
        /// </summary>
        public decimal SystemValueInSeconds
        {
            get
            {
                // The same conversion as ValueInSeconds, applied to SystemValue.
                return _Units switch
                {
                    UnitsEnum.Minutes => SystemValue * 60,
                    UnitsEnum.Hours => SystemValue * 60 * 60,
                    _ => SystemValue
                };
            }
            set
            {
                switch (_Units)
                {
                    case UnitsEnum.Minutes:
                        SystemValue = value / 60;
                        break;
                    case UnitsEnum.Hours:
                        SystemValue = value / 3600;
                        break;
                    default:
                        SystemValue = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Seconds is the zero member, so it is the unit whenever none has been set or loaded.
        /// </summary>
        public enum UnitsEnum
        {
            Seconds,
            Minutes,
            Hours
        }
    }
}
