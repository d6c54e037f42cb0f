/*
 * Holds an ordered list of price-on-completion fields and exposes them as named variables, as tip
 * presets, and through special-field lookups. Load reads a Template element, creates each field
 * from its type attribute by reflection and attaches it through the field's Template property.
 * Save writes the same shape back out, and CreateResult chains Save into Load to snapshot the
 * current values. GetState and LoadState carry only field state in a compact T/F form. Variable
 * reads check a private dictionary first and then the fields, and writes go to both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Expression;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    public  class Template : IEnumerable, IVariableProvider
    {
        private const string EventName = "Template";
        /// <summary>
        /// Element and attribute names that Save writes and Load reads, so the two stay symmetric.
        /// </summary>
        private const string _XmlTemplateElement = "Template";
        private const string _XmlFieldsElement = "Fields";
        private const string _XmlFieldElement = "Field";
        private const string _XmlIdAttribute = "id";
        private const string _XmlDescriptionAttribute = "description";
        private const string _XmlTypeAttribute = "type";
        private const string _XmlSpecialFeatureAttribute = "special";
        
        private string _id;
        private TemplateManager _TemplateManager;
        /// <summary>
        /// Used as the Version only while no TemplateManager is attached. CreateResult copies it
        /// into the snapshot.
        /// </summary>
        internal ushort _version;

        public bool IsEmpty
        {
            get { return Count == 0; }
        }

       private readonly object _sync = new object();

        public List<Field> Fields { get; }

        /// <summary>
        /// Builds a new list on every read: visible user-input fields, leaving out the one whose
        /// special id is "tip".
        /// </summary>
        public List<Field> EditablePocFieldList
        {
            get
            {
                return Fields.Where(x => x.IsUserInputField && x.IsVisible && x.SpecialFieldId != "tip").ToList();
            }
        }

        public List<Field> SpecialPocFieldList
        {
            get
            {
                // Special ids are compared exactly and case-sensitively here, unlike
                // GetFieldBySpecialID.
                return Fields.Where(x => x.IsVisible && (x.SpecialFieldId == "discount" || x.SpecialFieldId == "promotion")).ToList();
            }
        }

        public bool IsAnyUserEditableFieldPresent
        {
            get
            {
                return EditablePocFieldList.Exists(x => x.IsUserModifyPermitted);
            }
        }

        /// <summary>
        /// Stored only in the variable dictionary, not in any field. Reads false when the entry is
        /// missing or holds something other than a bool.
        /// </summary>
        public bool IsFixedPrice
        {
            get
            {
                if (_VariableProvider.TryGetValue("IsFixedPrice", out var value) && value is bool b)
                {
                    return b;
                }
                return false;
            }
            set { _VariableProvider["IsFixedPrice"] = value; }
        }

        #region IVariableProvider Implementation

        /// <summary>
        /// Backing store for variables. Entries written here shadow field values on later reads,
        /// because TryGetValue checks this dictionary first.
        /// </summary>
        readonly IVariableProvider _VariableProvider = new DictionaryVariableProvider();

        object? IVariableProvider.this[string variableName]
        {
            get
            {
                // Delegates to TryGetValue, so a missing variable returns null rather than
                // throwing.
                TryGetValue(variableName, out var value);
                return value;
            }
            set
            {
                _VariableProvider[variableName] = value;
                // Besides storing the value, pushes it into the matching field. For example,
                // "fare.value" sets property "value" of field "fare".
                if (GetFieldAndPropertyFromVariableName(variableName, out var field, out var propertyName) && propertyName != null)
                {
                    field![propertyName] = value;
                }
            }
        }

        #endregion // IVariableProvider Implementation

        public TemplateManager TemplateManager
        {
            get { return _TemplateManager; }
            set
            {
                // Moves the template between managers: it leaves the old manager's set before
                // joining the new one. Assigning the current manager again does nothing.
                lock (_sync)
                {
                    if (_TemplateManager != value)
                    {
                        if (_TemplateManager != null)
                            _TemplateManager._Remove(this);

                        _TemplateManager = value;

                        if (_TemplateManager != null)
                            _TemplateManager._Add(this);

                    }
                }
            }
        }

        public string Id
        {
            get { return _id; }
            private set
            {
                lock (_sync)
                {
                    _id = value;
                }
            }
        }

        public int Count
        {
            get
            {
                return Fields.Count;
            }
        }

        public Field this[int index]
        {
            get { return Fields[index]; }
        }

        public Field this[string id]
        {
            // Matches ids case-insensitively and returns the first match, or null when none
            // exists.
            get { return Fields.Where(f => f.Id.Equals(id, StringComparison.OrdinalIgnoreCase)).FirstOrDefault(); }
        }

        protected internal Template()
        {
            Fields = new List<Field>();
        }
        /// <summary>
        /// Returns false if tip fields not found.
        /// </summary>
        /// <param name="tipLow"></param>
        /// <param name="tipMid"></param>
        /// <param name="tipHigh"></param>
        /// <returns></returns>
        public bool GetTipFields(out decimal tipLow, out decimal tipMid, out decimal tipHigh)
        {
            // All three start at zero so the method still returns well-defined values when no tip
            // fields exist.
            tipLow = 0;
            tipMid = 0;
            tipHigh = 0;
            if (this["tipopt"] is OptionField tipOpts)
            {
                // Only used when at least three decimal options exist. Options are read
                // high-to-low, so the values 20, 15, 10 give high 20, mid 15 and low 10.
                var opt = tipOpts.Options.OfType<TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields.DecimalSelectField.DecimalOption>().Take(3).ToArray();
                if (opt.Length == 3)
                {
                    tipHigh = opt[0].EvaluatedValue;
                    tipMid = opt[1].EvaluatedValue;
                    tipLow = opt[2].EvaluatedValue;
                }
            }
            // Explicit tip fields override the option values one by one. A "tiplo" field holding
            // 12 replaces the low of 10 and keeps the others.
            if (this["tiplo"] is ICurrency tipLoObj)
                tipLow = tipLoObj.Value;
            if ( this["tipmed"] is ICurrency tipMedObj)
                tipMid = tipMedObj.Value;
            if ( this["tiphi"] is ICurrency tipHiObj)
                tipHigh = tipHiObj.Value;

            // True if any tip is nonzero. All zeros, including tips set to zero on purpose, count
            // as not found.
            return (tipLow != 0m || tipMid != 0m || tipHigh != 0m);
        }

        bool ValidateId(string value)
        {
            bool valid;
            if (!string.IsNullOrEmpty(value))
            {
                // Accepts a letter followed by letters or digits. "a1b" passes, while "1ab",
                // "a-b", null and the empty string fail.
                valid = char.IsLetter(value[0]);
                for (int i = 1; i < value.Length; i++)
                {
                    if (!char.IsLetterOrDigit(value[i]))
                        valid = false;
                }
            }
            else
                valid = false;

            if (!valid)
            {
                // An invalid id is logged as a warning here, and Load then returns false without
                // reading any fields.
                Logger.LogWarning(EventName, $"Template.ValidateID, Invalid ID: {value}");
            }

            return valid;
        }

        public string Description {get;set;}

        public void Save(XElement parentElement)
        {
            lock (_sync)
            {
                var templateElement = new XElement(_XmlTemplateElement);

                templateElement.SetAttributeValue(_XmlIdAttribute, _id);
                templateElement.SetAttributeValue(_XmlDescriptionAttribute, this.Description);

                parentElement.Add(templateElement);

                var fieldListElement = new XElement(_XmlFieldsElement);
                foreach (Field field in this.Fields)
                {
                    var fieldElement = new XElement(_XmlFieldElement);

                    // The unqualified type name is what Load later resolves with
                    // TypeHelper.GetType to recreate the field.
                    fieldElement.SetAttributeValue(_XmlTypeAttribute, TypeHelper.GetUnqualifiedTypeName(field));

                    field.Save(fieldElement);

                    fieldListElement.Add(fieldElement);

                }
                templateElement.Add(fieldListElement);
            }
        }

        /// <summary>
        /// The last element handed to Load. CloneTemplate rebuilds from it, so a clone reflects
        /// that XML and not later in-memory edits.
        /// </summary>
        XElement _TemplateElement;

        public Template CloneTemplate()
        {
            Template newTemplate = new Template();
            // A template that was never loaded yields an empty clone.
            if (_TemplateElement != null)
                newTemplate.Load(_TemplateElement);
            return newTemplate;
        }

        public bool Load(XElement templateElement)
        {
            // Stored before the id is validated, so even a rejected element becomes the clone
            // source.
            _TemplateElement = templateElement;

            lock (_sync)
            {
                string id = (string)templateElement.Attribute(_XmlIdAttribute);
                if (ValidateId(id))
                {
                    Id = id;
                    Description = (string)templateElement.Attribute(_XmlDescriptionAttribute);

                    foreach (var ele in templateElement.Elements())
                    {
                        if (ele.Name.LocalName == _XmlFieldsElement)
                        {
                            var fieldEle = ele.Elements();
                            foreach (var fieldElement in fieldEle)
                            {
                                if (fieldElement.Name.LocalName == _XmlFieldElement)
                                {
                                    string typename = (string)fieldElement.Attribute(_XmlTypeAttribute);
                                    if (typename != null)
                                    {
                                        // Field elements without a type, or with a type that can't
                                        // be resolved or isn't a Field, are skipped without
                                        // logging. Activator.CreateInstance needs a public
                                        // parameterless constructor.
                                        Type type = TypeHelper.GetType(typename);

                                        if (type != null)
                                        {
                                            if (Activator.CreateInstance(type) is Field field)
                                            {
                                                field.Load(fieldElement);

                                                // The field joins this template through its Template
                                                // property. Nothing in this loop adds it to Fields
                                                // directly.
                                                field.Template = this;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return true;
                }
                return false;
            }
        }

        public void LoadState(XElement templateElement, bool isFinalized)
        {
            var fieldEle = templateElement.Elements();
            foreach (var fieldElement in fieldEle)
            {
                // Reads the compact format that GetState produces: F elements whose "i" attribute
                // is the field id, matched case-insensitively. Ids this template doesn't have are
                // ignored.
                if (fieldElement.Name.LocalName == "F")
                {
                    string? id = (string)fieldElement.Attribute("i");
                    var field = Fields.Where(f => f.Id.Equals(id, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    if (field != null)
                    {
                        // Before finalization, only NumberField state is restored. All other
                        // fields keep their loaded values.
                        if (isFinalized || field is NumberField)
                            field.LoadState(fieldElement);
                    }
                }
            }
        }

        public void AddRange(IList<Field> fields)
        {
            foreach (Field field in fields)
            {
                Add(field);
            }
        }

        protected internal void Add(Field field)
        {
            lock (_sync)
            {
                // Duplicate ids are dropped without a warning, using case-insensitive comparison.
                // The first field added under an id wins.
                if (!Fields.Any(f => (f.Id.Equals(field.Id, StringComparison.OrdinalIgnoreCase))))
                {
                    Fields.Add(field);
                }
            }
        }

        protected internal void Remove(Field field)
        {
            lock (_sync)
            {
                // Walks backward so RemoveAt doesn't shift entries that are still to be checked.
                // Ids are compared exactly, and every matching entry goes.
                for (int i = Fields.Count - 1; i >= 0; i--)
                {
                    if (Fields[i].Id == field.Id)
                        Fields.RemoveAt(i);
                }
            }
        }

        public bool TryGetDecimalCurrencyValue(string id, out decimal currencyValue)
        {
            var field = this[id];
            if (field != null)
            {
                // Strips "$" and the current culture's currency symbol before parsing. "$12.50"
                // becomes "12.50" and then 12.50. If parsing fails the value is zero, and it is
                // still rounded.
                var ret = decimal.TryParse(
                            field.ObjectValue.ToString()
                                .Replace("$", "")
                                .Replace(AppState.CurrentCulture.NumberFormat.CurrencySymbol, ""),
                            out currencyValue);
                currencyValue = Money.RoundToAllowedDecimals(currencyValue, AppState.CurrentCulture);
                return ret;
            }
            currencyValue = 0;
            return false;
        }

        public bool Has(string variableName)
        {
            return TryGetValue(variableName, out _);
        }

        public bool TryGetValue(string variableName, [NotNullWhen(true)] out object? value)
        {
            // Looks in the dictionary first and falls back to the field only on a miss. A found
            // variable whose value is null still returns false.
            if (!_VariableProvider.TryGetValue(variableName, out value) &&
                GetFieldAndPropertyFromVariableName(variableName, out var field, out var propertyName))
            {
                if (propertyName != null)
                {
                    value = field![propertyName];
                }
                else
                {
                    value = field;
                }
            }
            return value != null;
        }

        bool GetFieldAndPropertyFromVariableName(string variableName, out Field? field, out string? propertyName)
        {
            // Lower-cases the whole name, property part included. Only the first dot splits, so
            // "fare.a.b" gives field "fare" and property "a.b".
            variableName = variableName.ToLower();

            int ix = variableName.IndexOf(".");
            if (ix >= 0)
            {
                propertyName = variableName.Substring(ix + 1);
                variableName = variableName.Substring(0, ix);
                field = this[variableName];
            }
            else
            {
                // A bare name means the field's "value" property. The property is therefore never
                // null when a field is found, and TryGetValue's branch that returns the field
                // itself doesn't run.
                propertyName = "value";
                field = this[variableName];
            }
            return field != null;
        }

        public IEnumerator GetEnumerator()
        {
            return Fields.GetEnumerator();
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", _id, Description);
        }

        public bool IsCompleted
        {
            get
            {
                // True when no mandatory field is incomplete, which includes an empty template.
                return !Fields.Exists(x => x.IsMandatory && !x.IsCompleted);
            }
        }

        public int IndexOf(Field field)
        {
            for (int i = 0; i < Fields.Count; i++)
            {
                // Ids are compared exactly here, while the string indexer ignores case.
                if (field.Id == Fields[i].Id)
                    return i;
            }
            return -1;
        }

        //Note: Clones "this"
        public Template CreateResult()
        {
            //Based on old code from previous protocol, keeping it as it still works.
            XDocument xDoc = new XDocument();

            // The snapshot takes its field values from Save's output rather than from the source
            // element. It has no manager, so it keeps the version copied below.
            Template template = new Template();
            XElement root = new XElement("root");
            xDoc.Add(root);
            this.Save(root);

            template.Load(root.Element(_XmlTemplateElement));
            template._version = Version;

            return template;
        }

        public SpecialFieldsManager.SpecialField[] GetAvailableSpecialFields(Field testField)
        {
            List<SpecialFieldsManager.SpecialField> availableToAddSpecialFields = new List<SpecialFieldsManager.SpecialField>();

            // Needs TemplateManager to be set. Offers each special field for this field type that
            // no other field already uses. testField's own special id stays available to it.
            foreach (var specialField in _TemplateManager.SpecialFieldsManager.GetForType(testField.GetType()))
            {
                bool specialFieldIdExists = false;
                foreach (var field in this.Fields)
                {
                    if (field.Id != testField.Id &&
                        string.Equals(field.SpecialFieldId, specialField.Id, StringComparison.InvariantCultureIgnoreCase))
                    {
                        specialFieldIdExists = true;
                        break;
                    }
                }
                if (!specialFieldIdExists)
                    availableToAddSpecialFields.Add(specialField);
            }

            return availableToAddSpecialFields.ToArray();
        }

        public int ReturnToBaseCount
        {
            get
            {
                return this.Fields.Count(x => x.IsReturnedToBase);
            }
        }

        public Field GetFieldBySpecialID(string specialFieldId)
        {
            return this.Fields.FirstOrDefault(x => string.Equals(x.SpecialFieldId, specialFieldId, StringComparison.InvariantCultureIgnoreCase));
        }

        public bool TryGetSpecialFieldValue(Field field, out decimal value)
        {
            if (field != null)
            {
                try
                {
                    // Any conversion failure is caught and logged, and the method then reports
                    // zero and false.
                    value = Convert.ToDecimal(field.ObjectValueInInternalUnits());
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, "Erorr on getting special field value", ex);
                }
                value = 0M;
                return false;
            }

            value = 0;
            return false;
        }

        /// <summary>
        /// Looks the field up by id, case-insensitively, where the overload above looks it up by
        /// special id. Conversion and failure handling are the same.
        /// </summary>
        public bool TryGetValueByName(string variableName, out decimal value)
        {
            var field = this[variableName];
            if (field != null)
            {
                try
                {
                    value = Convert.ToDecimal(field.ObjectValueInInternalUnits());
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, "Error on getting value by name", ex);
                }

                value = 0M;
                return false;
            }
            
            value = 0;
            return false;
        }

        public bool TryGetSpecialFieldValue(string specialFieldID, out decimal value)
        {
            var field = GetFieldBySpecialID(specialFieldID);

            return TryGetSpecialFieldValue(field, out value);
        }

        public bool TrySetSpecialFieldValue(string specialFieldID, decimal value)
        {
            // The expression-field check runs first, so a field matching both types is set through
            // its expression text.
            if (this.GetFieldBySpecialID(specialFieldID) is CurrencyExpressionField currencyExpressionField)
            {
                currencyExpressionField.ExpressionText = value.ToString();
                return true;
            }
            else if (this.GetFieldBySpecialID(specialFieldID) is CurrencyField currencyField)
            {
                currencyField.Value = value;
                return true;
            }
            return false;
        }

        public ushort Version
        {
            get
            {
                // Follows the manager's version while one is attached, and otherwise uses
                // _version.
                if (this.TemplateManager == null)
                    return _version;
                else
                    return this.TemplateManager.Version;
            }
        }

        public XDocument GetState(bool fullState)
        {
            var xDoc = new XDocument();

            var templateEle = new XElement("T");
            templateEle.SetAttributeValue("i", _id);
            xDoc.Add(templateEle);

            // A partial state contains only fields marked IsReturnedToBase. A full state contains
            // every field in list order.
            foreach (var field in fullState
                ? Fields
                : Fields.Where(x => x.IsReturnedToBase))
            {
                var fieldElement = new XElement("F");
                fieldElement.SetAttributeValue("i", field.Id);

                field.SaveState(fieldElement);

                templateEle.Add(fieldElement);
            }
            return xDoc;
        }

    }
}
