/*
 * Holds the named fields extracted from a card swipe, each either reading and writing a fixed
 * slice of one segment of one track of the underlying CardSwipeRecord, or keeping its own value
 * when no record is attached. Fields are added by position, by id alone, or copied from another
 * field. RefreshExpectedFields then flags fields whose protocol order bit is set in a mask, and
 * Expected returns those flagged fields sorted by priority. Equal compares two swipes on their
 * required and expected fields, and the RulesXml setter appends Returned fields to the rules
 * document. Both classes expose values to expressions by name, and a dotted name reaches into a
 * field.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;

public class RecognisedCardSwipe : IEnumerable, Expression.IVariableProvider {
    /// <summary>
    /// Created by the constructor through Add("title") with no record attached, so Title keeps its
    /// text in the field itself rather than on a track.
    /// </summary>
    private Field _title;
    private string _rulesXml;

    public MethodInvoker0 SuccessCallback;
    public MethodInvoker0 FailureCallback;

    internal Attributes _attributes;
    public Attributes Attributes => _attributes;

    /// <summary>
    /// Keys are lowercased ids; every Add path lowercases before storing, and the public indexer
    /// lowercases before looking up.
    /// </summary>
    private Dictionary<string, Field> _extracted = new();
    public int MaximumAllowed { get; set; } = Int32.MaxValue;

    public RecognisedCardSwipe(CardSwipeRecord cardSwipeRecord) {
        CardSwipeRecord = cardSwipeRecord;
        _title = Add("title");
    }

    public IDictionary UserData { get; set; }
    /// <summary>
    /// Throws KeyNotFoundException for an unknown id, whereas the expression indexer below returns
    /// null.
    /// </summary>
    public Field this[string id] => _extracted[id.ToLower()];
    /// <summary>
    /// Replaces any field already stored under the same lowercased id. The copy is bound to this
    /// swipe's record, so its value is read from this record at the copied track, segment and
    /// slice.
    /// </summary>
    internal Field AddCopy(Field copyFrom) {
        var field = new Field( CardSwipeRecord, copyFrom);
        _extracted[field.Id.ToLower()] = field;
        return field;
    }

    /// <summary>
    /// Replaces any existing field with the same id, unlike Add(id), which keeps the existing one.
    /// </summary>
    public Field Add(string id, int track, int segment, int start, int length) {
        id = id.ToLower();
        var field = new Field(CardSwipeRecord, id, track, segment, start, length);
        _extracted[id] = field;
        return field;
    }

    /// <summary>
    /// Returns the existing instance if the id is present, so repeated calls share one field; a new
    /// field has no record and keeps its value in memory.
    /// </summary>
    public Field Add(string id) {
        id = id.ToLower();
        if (!_extracted.TryGetValue(id, out var field)) {
            field = new Field(id);
            _extracted[id] = field;
        }
        return field;
    }

    public void RefreshExpectedFields(int expectedFieldsMask) {
        foreach (var field in _extracted.Values) {
            // ProtocolOrder is 1-based and 0 means the field is not in the protocol: order 3 tests
            // bit 2, mask value 4. Flags are only ever set here, so fields flagged by an earlier
            // call stay expected.
            if (field.ProtocolOrder != 0 && ((expectedFieldsMask & (1 << (field.ProtocolOrder - 1))) != 0)) {
                field.Expected = true;
            }
        }
    }

    public CardSwipeRecord CardSwipeRecord { get; }

    /// <summary>
    /// Rebuilt as a new list on each access.
    /// </summary>
    public List<Field> Expected =>
        _extracted.Values.Where(v => v.Expected).OrderBy(v => v, new FieldComparer()).ToList();

    internal class FieldComparer : IComparer<Field> {
        public int Compare(Field x, Field y) {
            // Ascending priority; OrderBy is stable, so fields with equal priority keep their
            // enumeration order.
            return x.Priority - y.Priority;
        }
    }
    /// <summary>
    /// Checks both directions, so a field that is required or expected only in B still has to match
    /// a field in A. Lookups use field.Id as it stands, which matches because keys are stored
    /// lowercased. Values are compared as strings, so "1234" against "1234 " fails.
    /// </summary>
    public static bool Equal(RecognisedCardSwipe A, RecognisedCardSwipe B) {
        foreach (Field field in A) {
            if (field.Required || field.Expected) {
                var other = B._extracted.TryGetValue(field.Id, out Field ob) ? ob : null;
                if (other == null) {
                    return false;
                }
                if (field.Value != other.Value) {
                    return false;
                }
            }
        }
        foreach (Field field in B) {
            if (field.Required || field.Expected) {
                var other = A._extracted.TryGetValue(field.Id, out Field oa) ? oa : null;
                if (other == null) {
                    return false;
                }
                if (field.Value != other.Value) {
                    return false;
                }
            }
        }
        return true;
    }
    public string Type { get; set; }

    public string Group { get; set; }

	public string Title { get => _title.Value;
		set => _title.Value = value; }

    public string RulesXml {
        get => _rulesXml;
        set {
            // Newlines and tabs are stripped everywhere, including inside text values, before
            // parsing; value must be non-null, well-formed XML, or the setter throws and the
            // stored rules stay unchanged.
            var xml = value.Replace("\n", "").Replace("\r", "").Replace("\t", "");
            var doc = XDocument.Parse(xml);
            XElement extractNode = null;
            // The rules are kept, and fields flagged Returned are added to them, each as an "F"
            // element whose "n" attribute holds its id, under a single "F" wrapper appended to the
            // rules element. The wrapper is created only when the first such field is met.
            foreach (Field @field in this) {
                if (@field.Returned) {
                    if (extractNode == null) {
                        extractNode = new XElement("F");
                        doc.Root.Add(extractNode);
                    }
                    var node = new XElement("F");
                    node.Value = @field.Value;
                    node.SetAttributeValue("n", @field.Id);
                    extractNode.Add(node);
                }
            }
            // The stored string is the augmented document, so the getter does not return what was
            // set, and setting it again adds a second wrapper.
            _rulesXml = doc.ToString();
        }
    }

    public class Field : Expression.IVariableProvider {
        private CardSwipeRecord _cardSwipeRecord;
        private int _secretLength;
        private int _secretPadSize;
        private string _value = "";

        public int MaxLength { get; set; } = Int32.MaxValue;

        internal Field(XElement node) {
            LoadFrom(node);
        }

        /// <summary>
        /// Each attribute lookup is given the property's current value as the fallback argument,
        /// except Alphanumeric and IgnoreRedundantZeros, which fall back to false. Id is not
        /// lowercased here, unlike the other constructors.
        /// </summary>
        internal void LoadFrom(XElement node) {
            Id = XmlHelper.GetAttribute(node, "id", Id);
            Prompt = XmlHelper.GetAttribute(node, "prompt", Prompt);
            Format = XmlHelper.GetAttribute(node, "format", Format);
            Track = XmlHelper.GetAttribute(node, "track", Track);
            Segment = XmlHelper.GetAttribute(node, "segment", Segment);
            Start = XmlHelper.GetAttribute(node, "start", Start);
            Length = XmlHelper.GetAttribute(node, "length", Length);
            ProtocolOrder = XmlHelper.GetAttribute(node, "protocolOrder", ProtocolOrder);
            Hidden = XmlHelper.GetAttribute(node, "hidden", Hidden);
            Mandatory = XmlHelper.GetAttribute(node, "mandatory", Mandatory);
            MinLength = XmlHelper.GetAttribute(node, "minLength", MinLength);
            MaxLength = XmlHelper.GetAttribute(node, "maxLength", MaxLength);
            _secretLength = XmlHelper.GetAttribute(node, "secretLength", _secretLength);
            _secretPadSize = XmlHelper.GetAttribute(node, "secretPadSize", _secretPadSize);
            Alphanumeric = XmlHelper.GetAttribute(node, "alphanumeric", false);
            IgnoreRedundantZeros = XmlHelper.GetAttribute(node, "ignoreRedundantZeros", false);
        }

        internal Field(string id) {
            Id = id.ToLower();
        }

        internal Field(CardSwipeRecord parent, string id) {
            _cardSwipeRecord = parent;
            Id = id.ToLower();
        }

        /// <summary>
        /// Returned, Required and a standalone stored value are not carried over; Priority and
        /// Expected are.
        /// </summary>
        internal Field(CardSwipeRecord cardSwipeRecord, Field copy) {
            _cardSwipeRecord = cardSwipeRecord;
            Expected = copy.Expected;
            Format = copy.Format;
            Id = copy.Id?.ToLower();
            Length = copy.Length;
            Prompt = copy.Prompt;
            Segment = copy.Segment;
            Start = copy.Start;
            Track = copy.Track;
            Priority = copy.Priority;
            ProtocolOrder = copy.ProtocolOrder;
            Hidden = copy.Hidden;
            Mandatory = copy.Mandatory;
            MinLength = copy.MinLength;
            MaxLength = copy.MaxLength;
            _secretLength = copy._secretLength;
            _secretPadSize = copy._secretPadSize;
            Alphanumeric = copy.Alphanumeric;
            IgnoreRedundantZeros = copy.IgnoreRedundantZeros;
        }

        internal Field(CardSwipeRecord parent, string id, int track, int segment, int start, int length) {
            _cardSwipeRecord = parent;
            Id = id.ToLower();
            Track = track;
            Segment = segment;
            Start = start;
            Length = length;
        }

        public bool Returned { get; set; } = false;

        public int Priority { get; set; }

        public bool Expected { get; set; } = false;

        public int MinLength { get; set; } = 0;

        public string Id { get; private set; }

		public string Prompt { get; private set; }

		public string Format { get; private set; }

		public int Track { get; private set; }

		public int Segment { get; private set; }

		public int Start { get; private set; }

		public int Length { get; private set; }

		/// <summary>
		/// Worked example: with Start 2, Length 4 and segment "ABCDEFGH" the result is "CDEF". A
		/// Length of -1 takes the rest of the segment, giving "CDEFGH". A missing track or segment,
		/// or a slice running past the end, yields "".
		/// </summary>
		public string Value { get {
				if (_cardSwipeRecord == null) {
					return _value;
				}
				if (Track >= _cardSwipeRecord.Count) {
					return "";
				}
				var track = _cardSwipeRecord[Track];
				if ((track == null) || (Segment >= track.Count)) {
					return "";
				}
				var segment = (track[Segment] ?? string.Empty);
				var length = Length == -1 ? (segment.Length - Start) : Length;
				if (Start + length > segment.Length) {
					return "";
				}
				return segment.Substring(Start, length);
			}
			// Adds the track if needed and pads the segment with spaces up to Start + length.
			// Example: segment "AB", Start 3, Length 4 and value "12" give "AB 12  ". A value
			// longer than Length is written whole, and any text after the slice moves right.
			set {
				if (_cardSwipeRecord == null) {
					_value = value;
					return;
				}
				var track = _cardSwipeRecord.Add(Track);
				var segment = track[Segment] ?? string.Empty;
				var length = Length == -1 ? value.Length : Length;
				if (segment.Length < Start + length) {
					segment = segment.PadRight(Start + length, ' ');
				}
				var t = segment.Substring(0, Start) +
				        value.PadRight(length, ' ') +
				        segment.Substring(Start + length);
                track[Segment] = t;
			}
		}

		public bool Required { get; set; } = false;

        public int ProtocolOrder { get; private set; }

        public bool Hidden { get; private set; } = false;

        public bool Mandatory { get; private set; }

        /// <summary>
        /// Works on the trimmed value. A positive _secretLength keeps that many leading characters
        /// followed by star, and a negative one keeps that many trailing characters after star:
        /// "1234567890" gives "1234…" for 4 and "…7890" for -4. A value shorter than the count is
        /// kept whole.
        /// </summary>
        public string SecretValue(string star) {
            var value = Value;
            if (value == null) {
                return value;
            }
            value = value.Trim();
            if (_secretLength == 0) {
                return value;
            }
            if (_secretLength > 0) {
                value = value.Substring(0, _secretLength > value.Length ? value.Length : _secretLength) + star;
            }
            else {
                value = star + value.Substring(-_secretLength > value.Length ? 0 : value.Length + _secretLength);
            }
            return value;
        }

        public bool Alphanumeric { get; private set; }

        public bool IgnoreRedundantZeros { get; private set; }

        /// <summary>
        /// Only "Secret" and "Value" resolve, matched case-sensitively; any other name gives null,
        /// so Has returns false for it. Assignments are ignored.
        /// </summary>
        public object this[string variableName] {
            get => variableName switch {
                "Secret" => SecretValue("…"),
                "Value" => Value,
                _ => null
            };
            set { }
        }

        public bool Has(string variableName) {
            return this[variableName] != null;
        }

        public bool TryGetValue(string variableName, [NotNullWhen(true)] out object value) {
            value = this[variableName];
            return value != null;
        }
    }

    /// <summary>
    /// Enumerates every stored field, including the title field.
    /// </summary>
    public IEnumerator GetEnumerator() {
        return _extracted.Values.GetEnumerator();
    }

    public bool CanRemove { get; set; } = false;

    public string ThrowReason { get; set; }

    public bool ReturnToBase { get; set; } = false;

    public bool BaseValidate { get; set; } = false;

    public bool PrintReceipt { get; set; } = false;

    public bool AutoPrintReceipt { get; set; } = false;

    public bool IsAuthorisedViaPaymentGateway { get; set; }

    public bool ToBeEnteredByPassenger { get; set; }

    public bool AddedByPassenger { get; set; }

    /// <summary>
    /// Splits at the first dot, so "pan.Secret" looks up field "pan" and then its "Secret". The
    /// part before the dot is lowercased and the part after is not. A name without a dot returns
    /// the Field object itself, and an unknown field gives null.
    /// </summary>
    object Expression.IVariableProvider.this[string variableName] {
        get {
            var i = variableName.IndexOf('.');
            if (i >= 0) {
                var var = variableName.Substring(0, i);
                var field = variableName.Substring(i + 1);
                return _extracted.TryGetValue(var.ToLower(), out Field f) ? f[field] : null;
            }
            return _extracted.TryGetValue(variableName.ToLower(), out Field g) ? g : null;
        }
        set {
        }
    }

    /// <summary>
    /// For a dotted name ending in "Value", this is true whenever the field exists, even if its
    /// value is "".
    /// </summary>
    public bool Has(string variableName) {
        return ((Expression.IVariableProvider)this)[variableName] != null;
    }

    public bool TryGetValue(string variableName, [NotNullWhen(true)] out object value) {
        value = ((Expression.IVariableProvider)this)[variableName];
        return value != null;
    }

}
