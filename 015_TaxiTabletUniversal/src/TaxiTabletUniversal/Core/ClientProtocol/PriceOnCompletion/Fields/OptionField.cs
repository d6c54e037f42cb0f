/*
 * Holds a list of selectable options for one price field and keeps checked state, owner links and
 * a limit on checked options consistent. Each option points back to its field, and setting that
 * link moves the option between field lists through _Remove and _Add; Add, Remove and Load all go
 * through it. Checking an attached option calls AssertMaximumCheckable, which unchecks earlier
 * options over the limit. Definitions round-trip through Load and Save, the checked set through
 * SaveState and LoadState, and an optional expression turns an option value into a result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.ClientProtocol.Expression;
using System.Linq.Expressions;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    public abstract class OptionField : Field
    {
        protected const string XmlMaximumCheckableAttribute = "checkable";
        protected const string XmlOptionElement = "option";
        protected const string XmlOptionValueAttribute = "value";
        protected const string XmlOptionTextAttribute = "text";
        protected const string XmlOptionCheckedAttribute = "checked";
        protected const string XmlOptionExpressionAttribute = "optionExpression";
        protected const string XmlOptionValueFormatAttribute = "optionValueFormat";

        protected string _optionExpressionText;
        /// <summary>
        /// The compiled form of _optionExpressionText, built on first use by EvaluateOptionValue
        /// and dropped when OptionExpressionText is set.
        /// </summary>
        protected TaxiTabletUniversal.Core.ClientProtocol.Expression.IExpression _optionExpression;
        /// <summary>
        /// int.MaxValue means no limit, and Save does not write it.
        /// </summary>
        protected int _maximumCheckable = int.MaxValue;

        public List<Option> Options { get; } = new List<Option>();

        public abstract OptionField.Option CreateOption();

        public override object this[string variableName]
        {
            get
            {
                if (variableName == XmlOptionTextAttribute)
                    return Text;
                else
                    return base[variableName];
            }
            set
            {
            }
        }

        public Option Choice
        {
            get
            {
                // Returns the first checked option, or null when none is checked.
                return (from x in Options where x.Checked == true select x).FirstOrDefault();
            }
            set
            {
                // Checks only the given instance, compared by reference, and unchecks every other;
                // null therefore unchecks all, and each change raises the field's value-changed
                // event.
                foreach (Option option in Options)
                    option.Checked = (object)option == (object)value;
            }
        }

        public string Text
        {
            get
            {
                // Joins the texts of checked options in list order with a comma and a space, such
                // as Cash, Card; the result is empty when none is checked.
                var text = new StringBuilder();

                foreach (Option option in Options)
                    if (option.Checked)
                    {
                        if (text.Length > 0)
                            text.Append(", ");

                        text.Append(option.Text);
                    }

                return text.ToString();
            }
        }

        public string OptionExpressionText
        {
            get
            {
                return _optionExpressionText;
            }
            set
            {
                _optionExpressionText = value;
                // Dropping the compiled expression makes EvaluateOptionValue compile the new text
                // on its next call.
                _optionExpression = null;
                RaisePropertyChanged(() => OptionExpressionText);
            }
        }


        public int MaximumCheckable
        {
            get { return _maximumCheckable; }
            // Lowering the limit unchecks surplus options at once.
            set { _maximumCheckable = value; AssertMaximumCheckable(null); }
        }

        public OptionField.Option SelectedOption
        {
            get
            {
                return Options.Where(option => option.Checked).FirstOrDefault();
            }
            set
            {
                // Matches by list position rather than by reference, so an option from another
                // field selects the one at the same index. A detached option, with index -1,
                // unchecks all, and null leaves the checks unchanged.
                if (value != null)
                {
                    foreach (Option option in Options)
                        option.Checked = option.Index == value.Index;
                }
            }
        }

        public OptionField()
            : this(null)
        {
        }

        public OptionField(string id)
            : base(id)
        {
        }

        public override void Initialise()
        {
            base.Initialise();

        }

        public override void UpdateDisplayFields()
        {
            foreach (OptionField.Option option in Options)
                option.UpdateDisplayFields();
        }

        public override void Load(XElement fieldElement)
        {
            base.Load(fieldElement);

            // A missing or non-numeric checkable attribute means no limit.
            if (!int.TryParse((string)fieldElement.Attribute(XmlMaximumCheckableAttribute), out _maximumCheckable))
                _maximumCheckable = int.MaxValue;

            _optionExpressionText = (string)fieldElement.Attribute(XmlOptionExpressionAttribute);

            Options.Clear();

            // Only child elements named option become options. Each is created by the subclass,
            // loaded, then attached here, which appends it to Options; an option created
            // unattached skips the limit while its checked flag loads.
            foreach (XElement optionElement in fieldElement.Elements())
                if (optionElement.Name.LocalName == XmlOptionElement)
                {
                    Option option = CreateOption();
                    option.Load(optionElement);
                    option.OptionField = this;
                }
        }

        public object EvaluateOptionValue(object optionValue)
        {
            // Without an expression the value passes through unchanged. Otherwise it is exposed to
            // the expression as the variable option, with the template as parent provider for
            // other names, and the compiled form is reused on later calls.
            if (string.IsNullOrEmpty(_optionExpressionText))
                return optionValue;

            var variableProvider = new DictionaryVariableProvider();
            variableProvider.ParentProvider = _template;
            variableProvider[XmlOptionElement] = optionValue;

            if (_optionExpression == null)
                _optionExpression = new InfixNotation().Compile(_optionExpressionText, variableProvider, Notation.Operators);

            return _optionExpression.Evaluate(variableProvider);
        }

        public override void Save(System.Xml.Linq.XElement fieldElement)
        {
            base.Save(fieldElement);

            if (_maximumCheckable != int.MaxValue)
                fieldElement.SetAttributeValue(XmlMaximumCheckableAttribute, _maximumCheckable.ToString());

            if (_optionExpressionText != null && _optionExpressionText.Length > 0)
                fieldElement.SetAttributeValue(XmlOptionExpressionAttribute, _optionExpressionText);

            // Options are written as option child elements in list order, the order that Load
            // rebuilds and that SaveState indices refer to.
            foreach (OptionField.Option option in Options)
            {
                XElement optionElement = new XElement(XmlOptionElement);
                fieldElement.Add(optionElement);
                option.Save(optionElement);
            }
        }

        /// <summary>
        /// Produces entries like [●]Cash=10,[ ]Card=12, marking checked options, with no space
        /// after each comma.
        /// </summary>
        public override string DisplayDetails()
        {
            var sb = new StringBuilder();
            foreach (Option option in Options)
            {
                if (sb.Length != 0)
                    sb.Append(",");
                if (option.Checked)
                    sb.AppendFormat("[●]{0}={1}", option.Text, option.FormattedText);
                else
                    sb.AppendFormat("[ ]{0}={1}", option.Text, option.FormattedText);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Setting the owner link detaches the option from any previous field and appends it here;
        /// an option already owned by this field is left where it is.
        /// </summary>
        public void Add(OptionField.Option option)
        {
            option.OptionField = this;
        }

        public void Remove(OptionField.Option option)
        {
            // An option that is not in this list is left alone.
            if (Options.Contains(option))
                option.OptionField = null;
        }

        /// <summary>
        /// Called by Option.OptionField when its owner changes; these methods do not touch the
        /// option's owner link themselves.
        /// </summary>
        protected void _Add(OptionField.Option option)
        {
            Options.Add(option);
        }

        protected void _Remove(OptionField.Option option)
        {
            Options.Remove(option);
        }

        public int IndexOf(OptionField.Option option)
        {
            return Options.IndexOf(option);
        }

        public void Clear()
        {
            Options.Clear();
        }

        public void AddRange(OptionField.Option[] options)
        {
            foreach (Option option in options)
                Add(option);
        }

        /// <summary>
        /// Sets the check state of the option at the given position. False means the index is out
        /// of range or applying the change threw; such an exception is swallowed.
        /// </summary>
        public bool TrySelectIndex(ushort index, bool isChecked)
        {
            try
            {
                if (index < Options.Count)
                {
                    Options[index].Checked = isChecked;
                    return true;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Counts checked options, then unchecks them in list order, skipping checkedOption, until
        /// the count fits the limit. With A, B and C checked, a limit of 1 and C just checked, A
        /// and B are unchecked; when null is passed, the last checked ones stay.
        /// </summary>
        internal void AssertMaximumCheckable(OptionField.Option checkedOption)
        {
            var checkedCount = 0;
            foreach (Option option in Options)
                if (option.Checked)
                    ++checkedCount;

            foreach (Option option in Options)
                if ((object)option != (object)checkedOption && option.Checked && checkedCount > _maximumCheckable)
                {
                    // Setting false does not call back into this method, so the loop does not
                    // recurse.
                    option.Checked = false;
                    --checkedCount;
                }
        }

        /// <summary>
        /// Marks the field completed without changing which options are checked.
        /// </summary>
        public void Complete()
        {
            _IsCompleted = true;
        }

    public override void SaveState(XElement fieldElement)
        {
            // Stores the zero-based positions of checked options as a comma list, such as 0,2, and
            // an empty attribute when none is checked.
            var checkedIndices = new StringBuilder();
            for (var i = 0; i < Options.Count; i++)
            {
                if (Options[i].Checked)
                {
                    if (checkedIndices.Length > 0)
                        checkedIndices.Append(",");

                    checkedIndices.Append(i.ToString());
                }
            }

            fieldElement.SetAttributeValue("c", checkedIndices.ToString());
        }

        public override void LoadState(XElement fieldElement)
        {
            // Unchecks everything first so only saved positions end up checked. Each re-check goes
            // through Checked, so the limit applies and a later index can uncheck an earlier one.
            foreach (var option in Options)
                option.Checked = false;

            var optionCheckedString = (string)fieldElement.Attribute("c");
            if (!string.IsNullOrEmpty(optionCheckedString))
            {
                var optionString = optionCheckedString.Split(',');
                foreach (var s in optionString)
                {
                    if (s.Length == 0)
                        continue;

                    // A non-numeric entry makes int.Parse throw, and a position beyond the current
                    // options makes the list indexer throw.
                    var i = int.Parse(s);
                    Options[i].Checked = true;
                }
            }
        }

        /// <summary>
        /// A selectable entry that also serves as a variable provider for expressions, answering
        /// the names value, text, checked, evaluatedvalue and valueformat.
        /// </summary>
        public abstract class Option : MvxNotifyPropertyChanged, TaxiTabletUniversal.Core.ClientProtocol.Expression.IVariableProvider
        {
            OptionField _optionField;
            internal bool _checked;
            public string Text = "";

            public string ValueFormat { get; set; } = "";

            public Option()
            {

            }

            public bool Checked
            {
                get
                {
                    return _checked;
                }
                set
                {
                    // The new state is stored before the limit check, so AssertMaximumCheckable
                    // counts this option and skips it when unchecking; a detached option has no
                    // limit applied.
                    _checked = value;
                    if (_checked)
                        _optionField?.AssertMaximumCheckable(this);

                    RaisePropertyChanged(() => Checked);
                    _optionField?.RaiseValueChanged();
                }
            }

            public abstract string ValueText
            {
                get;
            }

            public abstract string FormattedText
            {
                get;
            }
            public override string ToString()
            {
                return FormattedText;
            }

            public virtual void UpdateDisplayFields()
            {
                RaisePropertyChanged(() => Checked);
                RaisePropertyChanged(() => ValueText);
                RaisePropertyChanged(() => FormattedText);
            }

            public OptionField OptionField
            {
                get
                {
                    return _optionField;
                }
                set
                {
                    // Reassigning the same field does nothing, which keeps an option from
                    // appearing twice in one list.
                    if ((object)_optionField != (object)value)
                    {
                        if ((object)_optionField != null)
                            _optionField._Remove(this);
                        _optionField = value;
                        if ((object)_optionField != null)
                            _optionField._Add(this);
                    }
                }
            }

            public abstract void ParseValue(string text);

            public virtual void Load(XElement node)
            {
                // A missing text attribute leaves Text null, and a missing or invalid checked
                // attribute means unchecked; ValueFormat falls back to empty.
                Text = (string)node.Attribute(XmlOptionTextAttribute);
                Checked = (bool.TryParse((string)node.Attribute(XmlOptionCheckedAttribute), out bool flag) ? flag : false);
                ValueFormat = (string)node.Attribute(XmlOptionValueFormatAttribute) ?? "";
            }
            public virtual void Save(XElement element)
            {
                element.SetAttributeValue(XmlOptionTextAttribute, Text);
                // Only a true checked flag and a non-empty format are written, matching the
                // defaults Load applies when they are absent.
                if (Checked)
                    element.SetAttributeValue(XmlOptionCheckedAttribute, Checked.ToString());

                if (!string.IsNullOrEmpty(ValueFormat))
                    element.SetAttributeValue(XmlOptionValueFormatAttribute, ValueFormat.ToString());
            }

            public int Index
            {
                get
                {
                    // The position in the owning list, or -1 when detached.
                    if (_optionField != null)
                        return _optionField.IndexOf(this);
                    else
                        return -1;
                }
            }

            public virtual object this[string variableName]
            {
                get
                {
                    // Names are matched case-sensitively here, unlike NumberField's indexer.
                    // Unknown names give null, which Has and TryGetValue report as absent.
                    switch (variableName)
                    {
                        // $opt.value - default this to $opt.formattedValue if not defined for an option
                        case OptionField.XmlOptionValueAttribute: return FormattedText;

                        // $opt.text
                        case OptionField.XmlOptionTextAttribute: return Text;

                        // $opt.checked
                        case OptionField.XmlOptionCheckedAttribute: return Checked;

                        // $opt.evaluatedValue - equivalent to formattedValue
                        case "evaluatedvalue": return FormattedText;

                        // $opt.valueFormat - default to "$opt.formattedValue" if not defined for an option
                        case "valueformat":

                            if (string.IsNullOrEmpty(ValueFormat))
                                return FormattedText;

                            return ValueFormat;

                        default: return null;
                    }
                }
                set
                {
                }
            }

            public virtual bool Has(string variableName)
            {
                return this[variableName] != null;
            }

            public bool TryGetValue(string variableName, [NotNullWhen(true)] out object? value)
            {
                value = this[variableName];
                return value != null;
            }


        }
    }
}
