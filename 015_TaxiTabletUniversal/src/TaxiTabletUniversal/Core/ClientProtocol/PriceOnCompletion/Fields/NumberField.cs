/*
 * Holds one numeric price entry that can come from the driver, from the system or from a
 * configured default, and keeps both the value as entered, clamped to the range, and a version
 * rounded to a step. Load and Save read and write its limits, step, scale and display settings as
 * attribute XML, while SaveState and LoadState persist the current value. CalculatedValue picks
 * which source counts, and ChangedBy uses the same flags to report whether the driver altered a
 * value the system supplied.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    /// <summary>
    /// A number field with a decimal value, a minimum, a maximum, a scale and round to value 
    /// which determine the value in this case
    /// </summary>
    [EditorDescription("Number")]
    public class NumberField : Field, INumber
    {
        /// <summary>
        /// Set only by the Value setter; it marks that an entered value exists and makes
        /// CalculatedValue prefer it over the system value.
        /// </summary>
        protected bool _hasValue;
        protected decimal _roundedValue;
        /// <summary>
        /// Input after clamping to the min and max but before rounding, shown by EditDisplayText.
        /// </summary>
        protected decimal _unroundedValue;
        /// <summary>
        /// Set by SystemValue and cleared by ClearSystemValue; gates the system value in
        /// CalculatedValue, SaveState and ChangedBy.
        /// </summary>
        protected bool _hasSystemValue;
        protected decimal _systemValue;
        /// <summary>
        /// When false, SaveState never writes the system value and ChangedBy always reports
        /// DriverEntered.
        /// </summary>
        protected bool _highlightDriverChange;

        protected bool _hasDefaultValue = false;
        /// <summary>
        /// The readonly defaults come from the constructor; Load falls back to them, and Save and
        /// DisplayDetails skip settings that still match them.
        /// </summary>
        protected readonly decimal _defaultRoundTo;
        protected readonly decimal _defaultScale;
        protected readonly decimal _defaultMaxValue;
        protected readonly decimal _defaultMinValue;

        protected decimal _defaultValue;
        protected decimal _maxValue;
        protected decimal _minValue;
        protected decimal _scale;
        protected decimal _roundTo;
        /// <summary>
        /// In this class digits and decimal places are only stored, loaded and saved; they take no
        /// part in clamping or rounding.
        /// </summary>
        protected int _digits = 7;
        protected int _decimalPlaces = 0;

        /// <summary>
        /// The current settings and the readonly defaults both start from the given values;
        /// subclasses such as PercentageField pass their own range of 0 to 100 and a scale of 100.
        /// </summary>
        protected NumberField(string id, decimal defaultMin, decimal defaultMax, decimal defaultScale, decimal defaultRoundTo)
            : base(id)
        {
            _defaultMinValue = defaultMin;
            _defaultMaxValue = defaultMax;
            _defaultScale = defaultScale;
            _defaultRoundTo = defaultRoundTo;

            _minValue = _defaultMinValue;
            _maxValue = _defaultMaxValue;
            _scale = _defaultScale;
            _roundTo = _defaultRoundTo;
        }
        /// <summary>
        /// The public default range is -9999.99 to 9999.99, with scale 1 and no rounding step.
        /// </summary>
        public NumberField(string id)
            : this(id, -9999.99M, 9999.99M, 1.00M, 0.00M)
        {
        }

        public NumberField()
            : this(null)
        {
        }

        protected NumberField(decimal defaultMin, decimal defaultMax, decimal defaultScale, decimal defaultRoundTo)
            : this(null, defaultMin, defaultMax, defaultScale, defaultRoundTo)
        {
        }

        /// <summary>
        /// Only the rounded value takes the default, and this method does not change _hasValue, so
        /// CalculatedValue still answers with the system value or zero until Value is assigned.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            // if a default value is defined, initialise the field with it
            if (_hasDefaultValue)
                _roundedValue = _defaultValue;
        }

        private const string XmlMaximumValueAttribute = "max";
        private const string XmlMinimumValueAttribute = "min";
        private const string XmlDefaultValueAttribute = "default";
        private const string XmlScaleAttribute = "scale";
        private const string XmlRoundToAttribute = "roundto";
        private const string XmlDigitsAttribute = "digits";
        private const string XmlDecimalPlacesAttribute = "decimalPlaces";
        private const string XmlHighlightDriverChange = "highlightDriverChange";

        public override void Load(XElement fieldElement)
        {
            base.Load(fieldElement);

            // Numbers are parsed with the current culture. Any missing or unparsable attribute
            // falls back to the constructor default, and an unparsable default value only sets
            // _defaultValue to zero.
            if (decimal.TryParse((string)fieldElement.Attribute(XmlDefaultValueAttribute), out _defaultValue))
                _hasDefaultValue = true;
            else
                _defaultValue = 0.00M;

            if (!decimal.TryParse((string)fieldElement.Attribute(XmlMaximumValueAttribute), out _maxValue))
                _maxValue = _defaultMaxValue;

            if (!decimal.TryParse((string)fieldElement.Attribute(XmlMinimumValueAttribute), out _minValue))
                _minValue = _defaultMinValue;

            if (!decimal.TryParse((string)fieldElement.Attribute(XmlScaleAttribute), out _scale))
                _scale = _defaultScale;

            if (!decimal.TryParse((string)fieldElement.Attribute(XmlRoundToAttribute), out _roundTo))
                _roundTo = _defaultRoundTo;

            if (!int.TryParse((string)fieldElement.Attribute(XmlDigitsAttribute), out _digits))
                _digits = 7;

            if (!int.TryParse((string)fieldElement.Attribute(XmlDecimalPlacesAttribute), out _decimalPlaces))
                _decimalPlaces = 0;

            if (!bool.TryParse((string)fieldElement.Attribute(XmlHighlightDriverChange), out _highlightDriverChange))
                _highlightDriverChange = false;
        }

        public override void Save(XElement fieldElement)
        {
            base.Save(fieldElement);

            // Settings equal to the constructor defaults are left out so that Load restores them
            // from the defaults; digits and decimalPlaces are always written, and
            // highlightDriverChange only when true.
            if (_hasDefaultValue)
                fieldElement.SetAttributeValue(XmlDefaultValueAttribute, _defaultValue.ToString());

            if (_maxValue != _defaultMaxValue)
                fieldElement.SetAttributeValue(XmlMaximumValueAttribute, _maxValue.ToString());

            if (_minValue != _defaultMinValue)
                fieldElement.SetAttributeValue(XmlMinimumValueAttribute, _minValue.ToString());

            if (_scale != _defaultScale)
                fieldElement.SetAttributeValue(XmlScaleAttribute, _scale.ToString());

            if (_roundTo != _defaultRoundTo)
                fieldElement.SetAttributeValue(XmlRoundToAttribute, _roundTo.ToString());

            fieldElement.SetAttributeValue(XmlDigitsAttribute, _digits.ToString());
            fieldElement.SetAttributeValue(XmlDecimalPlacesAttribute, _decimalPlaces.ToString());

            if (_highlightDriverChange)
                fieldElement.SetAttributeValue(XmlHighlightDriverChange, _highlightDriverChange.ToString());
        }

        /// <summary>
        /// A field whose id is tipopt, in any letter case, is not treated as user input.
        /// </summary>
        public override bool IsUserInputField { get { return !string.Equals(Id, "tipopt", StringComparison.OrdinalIgnoreCase); } }

        public override bool IsNumberField
        {
            get
            {
                return true;
            }
        }

        bool _IsSelected;

        public override bool IsSelected
        {
            get
            {
                return _IsSelected;
            }

            set
            {
                _IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public override bool IsValid
        {
            get
            {
                // A valid field needs an ordered range, a default inside it when one is set, a
                // positive scale and a non-negative step; for example, min 0, max 10 and default
                // 12 fail.
                return base.IsValid && _minValue <= _maxValue && (!_hasDefaultValue || (_defaultValue >= _minValue && _defaultValue <= _maxValue)) && _scale > 0.00M && _roundTo >= 0.00M;
            }
        }

        public bool HasDefaultValue
        {
            get
            {
                return _hasDefaultValue;
            }

            set
            {
                _hasDefaultValue = value;
            }
        }

        public decimal DefaultValue
        {
            get
            {
                return _defaultValue;
            }

            set
            {
                _defaultValue = value;
            }
        }

        public decimal MaxValue
        {
            get
            {
                return _maxValue;
            }

            set
            {
                _maxValue = value;
            }
        }

        public decimal MinValue
        {
            get
            {
                return _minValue;
            }

            set
            {
                _minValue = value;
            }
        }

        public decimal Scale
        {
            get
            {
                return _scale;
            }

            set
            {
                _scale = value;
            }
        }

        public decimal RoundTo
        {
            get
            {
                return _roundTo;
            }

            set
            {
                _roundTo = value;
            }
        }

        /// <summary>
        /// The entered value comes first, then the system value, else zero; Value and RoundedValue,
        /// by contrast, return _roundedValue whatever its source.
        /// </summary>
        public decimal CalculatedValue
        {
            get
            {
                if (_hasValue)
                {
                    return _roundedValue;
                }
                else if (_hasSystemValue)
                {
                    return _systemValue;
                }
                else
                {
                    return 0M;
                }
            }
        }

        public decimal RoundedValue
        {
            get
            {
                return _roundedValue;
            }
        }

        public decimal UnroundedValue
        {
            get
            {
                return _unroundedValue;
            }
        }

        public decimal Value
        {
            get
            {
                return _roundedValue;
            }
            set
            {
                _unroundedValue = Math.Min(_maxValue, Math.Max(_minValue, value));
                // The value is clamped, rounded to the nearest multiple of the step with midpoints
                // away from zero, then clamped again because rounding can leave the range. With
                // min 0, max 10 and step 4, input 10 gives 10/4 = 2.5, which rounds to 3, so 12,
                // clamped back to 10.
                if (_roundTo != 0.00M)
                {
                    _roundedValue = Math.Round(_unroundedValue / _roundTo, MidpointRounding.AwayFromZero) * _roundTo;
                    _roundedValue = Math.Min(_maxValue, Math.Max(_minValue, _roundedValue));
                }
                else
                    _roundedValue = _unroundedValue;
                // Any assignment marks the field completed and as holding an entered value, even
                // when clamping changed what was given.
                _IsCompleted = true;
                _hasValue = true;
                RaisePropertyChanged(() => this.FormattedValue);
                RaisePropertyChanged(() => this.UnformattedValue);
                RaisePropertyChanged(() => this.EditDisplayText);
                RaiseValueChanged();
            }
        }

        /// <summary>
        /// Shows the unrounded value so editing starts from what was typed, after clamping.
        /// </summary>
        public override string EditDisplayText
        {
            get
            {
                return _unroundedValue.ToString();
            }
        }

        public override string UnformattedValue
        {
            get
            {
                return RoundedValue.ToString();
            }
        }

        /// <summary>
        /// Accepts any number style in the current culture; text that does not parse makes
        /// decimal.Parse throw before Value is touched.
        /// </summary>
        public virtual void InputValue(string text)
        {
            Value = decimal.Parse(text, NumberStyles.Any);
        }

        public override object this[string variableName]
        {
            get
            {
                // Names are lower-cased before matching, so lookups are case-insensitive. The step
                // is exposed only as round, not roundto, other names go to the base indexer, and
                // the setter discards writes.
                switch (variableName.ToLower())
                {
                    case XmlValueAttribute: return CalculatedValue;
                    case XmlMinimumValueAttribute: return _minValue;
                    case XmlMaximumValueAttribute: return _maxValue;
                    case XmlScaleAttribute: return _scale;
                    case "round": return _roundTo;
                    case "systemvalue": return _systemValue;
                    default: return base[variableName];
                }
            }
            set
            {
            }
        }

        public override string FormattedValue
        {
            get
            {
                return CalculatedValue.ToString();
            }
        }
        public override object ObjectValue
        {
            get
            {
                return CalculatedValue;
            }
        }
        /// <summary>
        /// Scales, then truncates toward zero: 12.345 with scale 100 gives 1234.
        /// </summary>
        public override int ToInt32()
        {
            return (int)(CalculatedValue * _scale);
        }
        /// <summary>
        /// Raises change notifications for the three display strings without changing any value.
        /// </summary>
        public override void UpdateDisplayFields()
        {
            RaisePropertyChanged(() => this.FormattedValue);
            RaisePropertyChanged(() => this.UnformattedValue);
            RaisePropertyChanged(() => this.EditDisplayText);
        }
        /// <summary>
        /// Lists only non-default settings, comma-separated: a default of 5 and a max of 50 give
        /// Default=5, Maximum=50.
        /// </summary>
        public override string DisplayDetails()
        {
            var sb = new StringBuilder();
            if (_hasDefaultValue)
                sb.AppendFormat("Default={0}", _defaultValue);

            if (_minValue != _defaultMinValue)
            {
                if (sb.Length != 0)
                    sb.Append(", ");
                sb.AppendFormat("Minimum={0}", _minValue);
            }

            if (_maxValue != _defaultMaxValue)
            {
                if (sb.Length != 0)
                    sb.Append(", ");
                sb.AppendFormat("Maximum={0}", _maxValue);
            }

            if (_scale != _defaultScale)
            {
                if (sb.Length != 0)
                    sb.Append(", ");
                sb.AppendFormat("Scale={0}", _scale);
            }

            if (_roundTo != _defaultRoundTo)
            {
                if (sb.Length != 0)
                    sb.Append(", ");
                sb.AppendFormat("Round={0}", _roundTo);
            }

            return sb.ToString();
        }

        public decimal DefaultRoundTo
        {
            get { return _defaultRoundTo; }
        }

        public decimal DefaultScale
        {
            get { return _defaultScale; }
        }

        public decimal DefaultMaxValue
        {
            get { return _defaultMaxValue; }
        }

        public decimal DefaultMinValue
        {
            get { return _defaultMinValue; }
        }

        public override void SaveState(XElement fieldElement)
        {
            // Only save this bit of information if the driver has changed the system populated value
            if (_highlightDriverChange && _hasValue && _hasSystemValue && _systemValue != _roundedValue)
            {
                // If the value has a value that is different to the system value then it can be determined that the driver
                // has change the value made by the system.
                fieldElement.SetAttributeValue("S", _systemValue.ToString());
                fieldElement.Value = Value.ToString();
            }
            else
            {
                // Without a recorded driver change only CalculatedValue is stored, so after
                // LoadState a system or zero value comes back as an entered value.
                fieldElement.Value = CalculatedValue.ToString();
            }
        }

        /// <summary>
        /// Value is assigned first, so it is clamped and rounded with the current settings and sets
        /// _hasValue; the system value is restored only when S was saved.
        /// </summary>
        public override void LoadState(XElement fieldElement)
        {
            decimal fieldValue;
            if (decimal.TryParse(fieldElement.Value, out fieldValue))
                Value = fieldValue;

            decimal systemValue;
            if (decimal.TryParse((string)fieldElement.Attribute("S"), out systemValue))
                SystemValue = systemValue;
        }

        public int DecimalPlaces
        {
            get { return _decimalPlaces; }
            set { _decimalPlaces = value; }
        }

        public int Digits
        {
            get { return _digits; }
            set { _digits = value; }
        }

        public decimal SystemValue
        {
            get
            {
                return _systemValue;
            }
            set
            {
                // The system value is rounded to the step like Value, but it is not clamped to min
                // and max and raises no change notification.
                if (_roundTo != 0.00M)
                {
                    value = Math.Round(value / _roundTo, MidpointRounding.AwayFromZero) * _roundTo;
                }

                _systemValue = value;
                _hasSystemValue = true;
            }
        }

        public bool HasSystemValue
        {
            get { return _hasSystemValue; }
        }

        /// <summary>
        /// Afterwards CalculatedValue falls back to the entered value or zero, and ChangedBy can no
        /// longer report SystemCalculated or DriverModified.
        /// </summary>
        public void ClearSystemValue()
        {
            _hasSystemValue = false;
            _systemValue = 0M;
        }

        public bool HighlightDriverChange
        {
            get
            {
                return _highlightDriverChange;
            }
            set
            {
                _highlightDriverChange = value;
            }
        }

        public override ChangedBy ChangedBy
        {
            // Without highlighting, or without a system value, the answer is DriverEntered. A
            // system value alone gives SystemCalculated, and an entered value that differs from it
            // gives DriverModified.
            get
            {
                // Status has priority. If the driver has changed the value then
                // it scores driver modified
                if (_highlightDriverChange)
                {
                    // Status has priority. If the driver has entered a value
                    // then it scores driver entered.
                    if (_hasSystemValue && _hasValue && _systemValue != _roundedValue)
                    {
                        return ChangedBy.DriverModified;
                    }
                    if (_hasSystemValue)
                    {
                        return ChangedBy.SystemCalculated;
                    }
                }
                return ChangedBy.DriverEntered;
            }
        }
    }
}
