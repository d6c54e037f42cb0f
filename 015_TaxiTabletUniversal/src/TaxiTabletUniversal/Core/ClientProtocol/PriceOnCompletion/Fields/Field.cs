/*
 * Abstract base for one price-on-completion field. Load and Save move the field's template
 * settings to and from its XML element. LoadState and SaveState, left to subclasses, carry the
 * entered value, and subclasses also supply the value and its formatting. The visible, mandatory,
 * read-only and return-to-base conditions are BooleanExpression objects filled from attributes.
 * They are evaluated against the owning template on every read, so they follow other fields'
 * values. The Template setter keeps field and template membership in step, and the string indexer
 * feeds expressions, with null meaning the name is unknown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.ClientProtocol.Expression;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    /// <summary>
    /// One field of a price on completion template. A field reads its settings from a "Field"
    /// element, keeps the driver's entry as state, and offers its properties to expressions by
    /// lower-case name ("fare.value", "fare.label").
    /// </summary>
    public abstract class Field : MvxNotifyPropertyChanged, IVariableProvider
    {
        /// <summary>
        /// Public, unlike the other attribute names, and also the indexer key for ObjectValue, so
        /// expressions read a field's value as "value".
        /// </summary>
        public const string XmlValueAttribute = "value";
        protected const string XmlIdAttribute = "id";
        protected const string XmlLabelAttribute = "label";
        protected const string XmlSpecialAttribute = "special";
        protected const string XmlVisibleAttribute = "visible";
        protected const string XmlMandatoryAttribute = "mandatory";
        protected const string XmlReadOnlyAttribute = "readonly";
        protected const string XmlReturnToBaseAttribute = "returnToBase";

        /// <summary>
        /// Owning template, which every condition property evaluates its expression against. Change
        /// it through Template so membership stays in step.
        /// </summary>
        protected Template? _template;
        /// <summary>
        /// Cleared by Initialise; IsCompleted returns it unless a subclass overrides that property.
        /// </summary>
        protected bool _IsCompleted;

        /// <summary>
        /// Only the visibility expression has Default set to true; the mandatory, read-only and
        /// return-to-base expressions keep the BooleanExpression default.
        /// </summary>
        protected readonly BooleanExpression _IsVisibleExpression = new BooleanExpression { Default = true };
        protected readonly BooleanExpression _IsMandatoryExpression = new BooleanExpression();
        protected readonly BooleanExpression _IsReadOnlyExpression = new BooleanExpression();
        protected readonly BooleanExpression _IsReturnedToBaseExpression = new BooleanExpression();

        public event EventHandler? ValueChanged;

        /// <summary>
        /// Chains to the id constructor with null, which leaves Id empty and IsValid false until
        /// Load or a setter gives one.
        /// </summary>
        protected Field()
            : this(null)
        {
        }

        protected Field(string? id)
        {
            Id = id ?? "";
        }

        public string Id { get; set; }

        public string DisplayLabel { get; set; } = "";

        public string SpecialFieldId { get; set; } = "";

        /// <summary>
        /// Moving a field to another template takes it out of the old one first; null only takes
        /// it out.
        /// </summary>
        public virtual Template? Template
        {
            get { return _template; }
            set
            {
                // Comparing as object bypasses any equality operator on Template and skips Remove
                // and Add when the same template is assigned again.
                if ((object?)_template != (object?)value)
                {
                    // The field leaves the old template before the new one is recorded and joined,
                    // so it does not stay listed in the old one.
                    _template?.Remove(this);
                    _template = value;
                    _template?.Add(this);
                }
            }
        }

        /// <summary>Set at run time (e.g. a zero flagfall) to hide the field whatever its template says.</summary>
        public bool IsHidden { get; set; }

        /// <summary>Set at run time (e.g. a fixed price the driver may not edit) to make the field read-only.</summary>
        public bool IsRuntimeDisabled { get; set; }

        /// <summary>
        /// IsHidden overrides the expression; a hidden field reads false without the expression
        /// being evaluated.
        /// </summary>
        public bool IsVisible => !IsHidden && _IsVisibleExpression.Evaluate(_template);

        public bool IsMandatory => _IsMandatoryExpression.Evaluate(_template);

        /// <summary>
        /// Either the run-time flag or the template's read-only expression makes the field
        /// read-only; the expression is skipped when the flag is set.
        /// </summary>
        public bool IsReadOnly => IsRuntimeDisabled || _IsReadOnlyExpression.Evaluate(_template);

        public bool IsReturnedToBase => _IsReturnedToBaseExpression.Evaluate(_template);

        public virtual bool IsCompleted => _IsCompleted;

        public virtual bool IsUserInputField => true;

        /// <summary>
        /// False for fields that take no user input, even when they are not read-only.
        /// </summary>
        public bool IsUserModifyPermitted => IsUserInputField && !IsReadOnly;

        public virtual bool IsNumberField => false;

        public bool IsDecimalSelectField => this is DecimalSelectField;

        public bool IsCurrencyExpressionField => this is CurrencyExpressionField;

        public virtual bool IsSelected { get; set; }

        /// <summary>
        /// The base rule only asks for a non-empty Id; it is virtual so subclasses can override it.
        /// </summary>
        public virtual bool IsValid => !string.IsNullOrEmpty(Id);

        public abstract string FormattedValue { get; }

        public virtual string UnformattedValue => FormattedValue;

        public virtual string EditDisplayText => FormattedValue;

        public virtual string DisplayText => FormattedValue;

        public abstract object ObjectValue { get; }

        /// <summary>
        /// The value in the units the system calculates with; fields that show other units
        /// convert here.
        /// </summary>
        public virtual object ObjectValueInInternalUnits()
        {
            return ObjectValue;
        }

        public virtual int ToInt32()
        {
            // Convert.ToInt32 rounds fractional values to the nearest integer, ties to even, so
            // 2.5 gives 2 and 3.5 gives 4; a value that cannot be converted throws.
            return Convert.ToInt32(ObjectValueInInternalUnits());
        }

        public virtual ChangedBy ChangedBy => ChangedBy.DriverEntered;

        public virtual void Initialise()
        {
            // Only the completion flag is reset in the base; entered values are left to overrides.
            _IsCompleted = false;
        }

        public virtual void UpdateDisplayFields()
        {
            // Raises a change only for FormattedValue; bindings to DisplayText, EditDisplayText or
            // the condition properties are not notified here.
            RaisePropertyChanged(() => FormattedValue);
        }

        public virtual string DisplayDetails()
        {
            return "";
        }

        protected internal void RaiseValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Load(XElement fieldElement)
        {
            // A missing attribute casts to null and is stored as an empty string, so every setting
            // is non-null after Load.
            Id = (string?)fieldElement.Attribute(XmlIdAttribute) ?? "";
            DisplayLabel = (string?)fieldElement.Attribute(XmlLabelAttribute) ?? "";
            SpecialFieldId = (string?)fieldElement.Attribute(XmlSpecialAttribute) ?? "";
            _IsVisibleExpression.Text = (string?)fieldElement.Attribute(XmlVisibleAttribute) ?? "";
            _IsMandatoryExpression.Text = (string?)fieldElement.Attribute(XmlMandatoryAttribute) ?? "";
            _IsReadOnlyExpression.Text = (string?)fieldElement.Attribute(XmlReadOnlyAttribute) ?? "";
            _IsReturnedToBaseExpression.Text = (string?)fieldElement.Attribute(XmlReturnToBaseAttribute) ?? "";
        }

        /// <summary>
        /// Writes only the settings that are set, so Load reads back the same field.
        /// </summary>
        public virtual void Save(XElement fieldElement)
        {
            // Id is written even when empty; every other setting is written only when non-empty.
            fieldElement.SetAttributeValue(XmlIdAttribute, Id);
            SetIfPresent(fieldElement, XmlLabelAttribute, DisplayLabel);
            SetIfPresent(fieldElement, XmlSpecialAttribute, SpecialFieldId);
            SetIfPresent(fieldElement, XmlVisibleAttribute, _IsVisibleExpression.Text);
            SetIfPresent(fieldElement, XmlMandatoryAttribute, _IsMandatoryExpression.Text);
            SetIfPresent(fieldElement, XmlReadOnlyAttribute, _IsReadOnlyExpression.Text);
            SetIfPresent(fieldElement, XmlReturnToBaseAttribute, _IsReturnedToBaseExpression.Text);
        }

        static void SetIfPresent(XElement element, string name, string value)
        {
            // An empty value makes no call at all, so an attribute of that name already on the
            // element is left unchanged rather than removed.
            if (!string.IsNullOrEmpty(value))
                element.SetAttributeValue(name, value);
        }

        /// <summary>
        /// Per-field state, such as the entered value, is loaded and saved separately from the
        /// template settings handled by Load and Save.
        /// </summary>
        public abstract void LoadState(XElement fieldElement);

        public abstract void SaveState(XElement fieldElement);

        public virtual object? this[string variableName]
        {
            get
            {
                // Names match the XML attribute names where one exists, plus formattedvalue,
                // unformattedvalue and completed; the match is exact and case-sensitive.
                switch (variableName)
                {
                    case XmlValueAttribute: return ObjectValue;
                    case XmlIdAttribute: return Id;
                    case XmlLabelAttribute: return DisplayLabel;
                    case XmlSpecialAttribute: return SpecialFieldId;
                    case "formattedvalue": return FormattedValue;
                    case "unformattedvalue": return UnformattedValue;
                    case XmlVisibleAttribute: return IsVisible;
                    case XmlMandatoryAttribute: return IsMandatory;
                    case XmlReadOnlyAttribute: return IsReadOnly;
                    case "completed": return IsCompleted;
                    // Unknown names give null, which Has and TryGetValue read as absent; a known
                    // name whose value is null reads as absent too.
                    default: return null;
                }
            }
            set
            {
            }
        }

        public virtual bool Has(string variableName)
        {
            // Has evaluates the property, so asking about a condition evaluates its expression.
            return this[variableName] != null;
        }

        public bool TryGetValue(string variableName, [NotNullWhen(true)] out object? value)
        {
            // Reads through the indexer once, so an override of the indexer changes what this
            // reports too.
            value = this[variableName];
            return value != null;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(DisplayLabel) ? Id : DisplayLabel;
        }
    }
}
