/*
 * Parses an XML configuration of card-swipe recognisers and, for a given swipe, picks the
 * best-grading recogniser and copies its settings onto the swipe.
 * CardSwipeRecognitionManager.LoadFrom walks the document and keeps matcher-type aliases,
 * lookup-variable elements and recognisers whose platform attribute is absent or equals the
 * manager's platform. Each CardSwipeRecogniser reads its own attributes, builds matcher instances
 * by reflection from its Matchers children, and keeps its R element as text. Match asks every
 * recogniser to grade the swipe, sorts the surviving results by Grade and applies the top one.
 * Aliases are resolved while recognisers are parsed, so a MatcherTypes block must come before the
 * recognisers that use its aliases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.Logging;

namespace TaxiTabletUniversal.Core.ClientProtocol.CardSwipe
{	
	/// <summary>
	/// One recogniser loaded from a CardSwipeRecogniser element: the settings it stamps on a
	/// matching swipe, plus the matchers that decide whether and how well a swipe matches.
	/// </summary>
	public class CardSwipeRecogniser
	{
		public CardSwipeRecogniser(CardSwipeRecognitionManager manager)
		{
			this.Manager = manager;
		}
		private const string XmlTypeAttribute = "type";
		private const string XmlGroupAttribute = "group";
		private const string XmlTitleAttribute = "title";
		private const string XmlMaximumCardsAllowedAttribute = "max";
		private const string XmlMatchersElement = "Matchers";
		private const string XmlRulesElement = "R";
		private const string XmlRulesTypeAttribute = "t";
		private const string XmlMatcherElement = "Matcher";
		private const string XmlCanRemoveAttribute = "canRemove";
		private const string XmlReturnToBaseAttribute = "returnToBase";
		private const string XmlBaseValidateAttribute = "baseValidate";
		private const string XmlPrintReceipt = "printReceipt";
		private const string XmlAutoPrintReceipt = "autoPrintReceipt";
		private const string XmlIsAuthorisedViaPaymentGateway = "isAuthorisedViaPaymentGateway";

		private bool _canRemove;
		private bool _returnToBase;
		private bool _baseValidate;
		private bool _printReceipt;
		private bool _autoPrintReceipt;
		private bool _isAuthorisedViaPaymentGateway;
		private string _group;
		/// <summary>
		/// Kept when the max attribute is missing, because LoadFrom passes the current value as the
		/// default.
		/// </summary>
		private int _maximumCardsAllowed = Int32.MaxValue;
		private readonly List<IMatcher> _matchers = new List<IMatcher>();
		/// <summary>
		/// Filled by LoadFrom with every attribute of the element, keyed by local name, including
		/// type and title, and handed to the swipe in Apply.
		/// </summary>
		private readonly Attributes _attributes = new Attributes();

		/// <summary>
		/// Returns false when type or title is missing or empty, and the manager then drops this
		/// recogniser; an empty group falls back to type. Boolean flags default to true, except
		/// autoPrintReceipt and isAuthorisedViaPaymentGateway, which default to false. The result
		/// is true only when an R child was found, because that is the only way RulesXml becomes
		/// non-null.
		/// </summary>
		public bool LoadFrom(System.Xml.Linq.XElement element)
		{
			this.Type = XmlHelper.GetAttribute(element, XmlTypeAttribute, (string)null);
			if (string.IsNullOrEmpty(this.Type))
			{
				return false;
			}
			_group = XmlHelper.GetAttribute(element, XmlGroupAttribute, (string)null);
			if (string.IsNullOrEmpty(_group))
			{
				_group = Type;
			}
			this.Title = XmlHelper.GetAttribute(element, XmlTitleAttribute, (string)null);
			if (string.IsNullOrEmpty(this.Title))
			{
				return false;
			}
			_maximumCardsAllowed = XmlHelper.GetAttribute(element, XmlMaximumCardsAllowedAttribute, _maximumCardsAllowed);
			_canRemove = XmlHelper.GetAttribute(element, XmlCanRemoveAttribute, true);
			_returnToBase = XmlHelper.GetAttribute(element, XmlReturnToBaseAttribute, true);
			_baseValidate = XmlHelper.GetAttribute(element, XmlBaseValidateAttribute, true);
			_printReceipt = XmlHelper.GetAttribute(element, XmlPrintReceipt, true);
			_autoPrintReceipt = XmlHelper.GetAttribute(element, XmlAutoPrintReceipt, false);
			_isAuthorisedViaPaymentGateway = XmlHelper.GetAttribute(element, XmlIsAuthorisedViaPaymentGateway, false);

			// Only Matchers and R children are used; other names are ignored. Several Matchers
			// blocks add to the same list, while a later R replaces the rules text of an earlier
			// one.
			foreach (XElement xelement in element.Elements())
			{
				string localName = xelement.Name.LocalName;
				if (!(localName == XmlMatchersElement))
				{
					if (localName == XmlRulesElement)
					{
						this.parseRulesElement(xelement);
					}
				}
				else
				{
					this.parseMatchersElement(xelement);
				}
			}
			foreach (XAttribute xattribute in element.Attributes())
			{
				_attributes.Add(xattribute.Name.LocalName, (string)xattribute);
			}

			return this.RulesXml != null;
		}

		/// <summary>
		/// Keeps children that have no platform attribute, an empty one, or one equal to the
		/// manager's platform. A Matcher element names its type directly; any other element name is
		/// treated as an alias registered under MatcherTypes.
		/// </summary>
		private void parseMatchersElement(XElement element)
		{
			foreach (XElement xelement in element.Elements())
			{
				string attribute = XmlHelper.GetAttribute(xelement, "platform", (string)null);
				// Here an empty platform attribute counts as matching every platform, while the
				// manager's own checks treat "" as a platform value.
				if (string.IsNullOrEmpty(attribute) || !(attribute != this.Manager.Platform))
				{
					if (xelement.Name.LocalName == XmlMatcherElement)
					{
						this.parseMatcherElement(xelement);
					}
					else
					{
						this.parseDynamicElement(xelement);
					}
				}
			}
		}

		/// <summary>
		/// An alias the manager does not know is skipped without error, so the recogniser loads
		/// with fewer matchers.
		/// </summary>
		private void parseDynamicElement(XElement node)
		{
			Type matcherType = this.Manager.GetMatcherType(node.Name.LocalName);
			if (matcherType == null)
			{
				return;
			}
			this.addMatcher(matcherType, node);
		}

		/// <summary>
		/// The type attribute is resolved with TypeHelper.GetType; a missing or unresolvable type
		/// skips the element.
		/// </summary>
		private void parseMatcherElement(XElement node)
		{
			string attribute = XmlHelper.GetAttribute(node, "type", (string)null);
			if (attribute == null)
			{
				return;
			}
			Type type = TypeHelper.GetType(attribute);
			if (type == null)
			{
				return;
			}
			this.addMatcher(type, node);
		}

		/// <summary>
		/// Activator.CreateInstance needs a public parameterless constructor and throws if there is
		/// none; a type that does not implement IMatcher is dropped without error. Configure runs
		/// before the matcher is stored, and it receives this recogniser and the element.
		/// </summary>
		private void addMatcher(Type type, XElement element)
		{
			IMatcher item = Activator.CreateInstance(type) as IMatcher;
			if (item != null)
			{
				(item as IConfigureFromNode)?.Configure(this, element);
				this._matchers.Add(item);
			}
		}

		/// <summary>
		/// Writes the recogniser's Type into the t attribute, replacing any value already there,
		/// and does so on the source element before serialising it. For example, with Type "A",
		/// &lt;R t="old"&gt; is stored as &lt;R t="A"&gt;. The attribute object built when t is
		/// missing is never attached; SetAttributeValue is what places t on the element.
		/// </summary>
		private void parseRulesElement(XElement element)
		{
			XAttribute typeAttribute = element.Attribute(XmlRulesTypeAttribute);
			if (typeAttribute == null)
			{
				typeAttribute = new XAttribute(XmlRulesTypeAttribute, string.Empty);
			}
			typeAttribute.Value = this.Type;
			element.SetAttributeValue(typeAttribute.Name, typeAttribute.Value);
			this.RulesXml = element.ToString();
		}

		public string Type { get; private set; }

		public string Title { get; private set; }

		public CardSwipeRecognitionManager Manager { get; }

		public string RulesXml { get; private set; }

		/// <summary>
		/// Copies userData onto the swipe as string pairs, skipping null keys and values. It then
		/// runs the matchers in list order against one shared result, which starts with Grade 0 and
		/// to which matchers may add grade and apply actions. The swipe is changed even when null
		/// is returned, and because Match calls this once per recogniser, the entries are copied
		/// once per call.
		/// </summary>
		public GradeMatchResult GradeMatch(RecognisedCardSwipe cardSwipe, IDictionary userData)
		{
			GradeMatchResult gradeMatchResult = new GradeMatchResult();
			gradeMatchResult.ApplyFuncs = new List<MethodInvoker<RecognisedCardSwipe>>();
			gradeMatchResult.CardSwipeRecogniser = this;
			if (userData != null)
			{
				foreach (object obj in userData)
				{
					DictionaryEntry dictionaryEntry = (DictionaryEntry)obj;

					if(dictionaryEntry.Key != null && dictionaryEntry.Value != null)
						cardSwipe.Add(dictionaryEntry.Key.ToString()).Value = dictionaryEntry.Value.ToString();
				}
				cardSwipe.UserData = userData;
			}
			foreach (IMatcher matcher in this._matchers)
			{
				bool flag = false;
				try
				{
					// An exception thrown by a matcher is swallowed and counts as a failed match.
					flag = matcher.GradeMatch(cardSwipe, gradeMatchResult);
				}
				catch (Exception)
				{
				}
				// A failing matcher rejects the whole recogniser only when it is Required; other
				// failures simply add nothing to the grade.
				if (!flag && matcher.Required)
				{
					return null;
				}
			}
			return gradeMatchResult;
		}

		/// <summary>
		/// Copies the recogniser's settings first and then runs the actions collected during
		/// grading, in order, so an action can override a copied value. The result passed in should
		/// come from this recogniser's own GradeMatch.
		/// </summary>
		public void Apply(RecognisedCardSwipe cardSwipe, GradeMatchResult gmr)
		{
			cardSwipe.MaximumAllowed = this._maximumCardsAllowed;
			cardSwipe.CanRemove = this._canRemove;
			cardSwipe.ReturnToBase = this._returnToBase;
			cardSwipe.BaseValidate = this._baseValidate;
			cardSwipe.PrintReceipt = this._printReceipt;
			cardSwipe.AutoPrintReceipt = this._autoPrintReceipt;
			cardSwipe.IsAuthorisedViaPaymentGateway = this._isAuthorisedViaPaymentGateway;
			cardSwipe.Type = this.Type;
			cardSwipe.Group = _group;
			cardSwipe._attributes = _attributes;
			cardSwipe.RulesXml = this.RulesXml;
			cardSwipe.Title = this.Title;
			foreach (MethodInvoker<RecognisedCardSwipe> methodInvoker in gmr.ApplyFuncs)
			{
				methodInvoker.Invoke(cardSwipe);
			}
		}

		/// <summary>
		/// Builds, configures and runs a fresh matcher for a single node at grading time, so a new
		/// instance is created on every call. A node for another platform counts as passing. An
		/// unknown alias or a type that is not an IMatcher counts as failing. Exceptions from
		/// GradeMatch are not caught here. Unlike parseMatchersElement, an empty platform attribute
		/// here matches only an empty platform.
		/// </summary>
		internal bool DynamicMatch(XElement node, RecognisedCardSwipe swipe, GradeMatchResult gmr)
		{
			string attribute = XmlHelper.GetAttribute(node, "platform", (string)null);
			if (attribute != null && attribute != this.Manager.Platform)
			{
				return true;
			}
			Type matcherType = this.Manager.GetMatcherType(node.Name.LocalName);
			if (matcherType == null)
			{
				return false;
			}
			IMatcher imatcher = Activator.CreateInstance(matcherType) as IMatcher;
			if (imatcher == null)
			{
				return false;
			}
			(imatcher as IConfigureFromNode)?.Configure(this, node);
			return imatcher.GradeMatch(swipe, gmr);
		}
	}
	/// <summary>
	/// Owns the loaded configuration: the platform it filters by, alias-to-type map, lookup
	/// variables and the recognisers in document order.
	/// </summary>
	public class CardSwipeRecognitionManager
	{
		private const string XmlCardSwipeRecognitionManagerElement = "CardSwipeRecognitionManager";
		private const string XmlCardSwipeRecogniserElement = "CardSwipeRecogniser";
		private const string XmlMatcherTypesElement = "MatcherTypes";
		private const string XmlMatcherTypeElement = "MatcherType";
		private const string XmlLookupVariablesElement = "LookupVariables";
		private const string XmlLookupVariableElement = "Alias";

		/// <summary>
		/// The platform is compared to each platform attribute with exact string equality.
		/// </summary>
		public CardSwipeRecognitionManager(string platform)
		{
			this._platform = platform;
		}

		/// <summary>
		/// XDocument.Parse throws on malformed XML. Nothing is cleared between calls, so loading
		/// twice appends recognisers and overwrites aliases and variables that share a key.
		/// </summary>
		public void LoadFrom(string xml)
		{
			XDocument xdocument = new XDocument();
			xdocument = XDocument.Parse(xml, LoadOptions.None);
			this.loadFromDocument(xdocument);
		}

		private void loadFromDocument(XDocument doc)
		{
			// Only the root element is examined, so nothing loads unless the root is named
			// CardSwipeRecognitionManager.
			foreach (XElement xelement in doc.Elements())
			{
				if (xelement.Name.LocalName == XmlCardSwipeRecognitionManagerElement)
				{
					this.parseCardSwipeRecognitionManagerElement(xelement);
				}
			}
		}

		private void parseCardSwipeRecognitionManagerElement(XElement element)
		{
			// Children are handled in document order, which is why alias definitions must precede
			// the recognisers that use them.
			foreach (XElement xelement in element.Elements())
			{
				string localName = xelement.Name.LocalName;
				if (!(localName == XmlMatcherTypesElement))
				{
					if (!(localName == XmlLookupVariablesElement))
					{
						if (localName == XmlCardSwipeRecogniserElement)
						{
							this.parseCardSwipeRecogniserElement(xelement);
						}
					}
					else
					{
						this.parseLookupVariablesElement(xelement);
					}
				}
				else
				{
					this.parseMatcherTypesElement(xelement);
				}
			}
		}

		/// <summary>
		/// A platform mismatch on the block skips all of its entries; each MatcherType is then
		/// checked against the platform again.
		/// </summary>
		private void parseMatcherTypesElement(XElement element)
		{
			string attribute = XmlHelper.GetAttribute(element, "platform", (string)null);
			if (attribute != null && attribute != this._platform)
			{
				return;
			}
			foreach (XElement xelement in element.Elements())
			{
				if (xelement.Name.LocalName == XmlMatcherTypeElement)
				{
					this.parseMatcherTypeElement(xelement);
				}
			}
		}

		/// <summary>
		/// Needs both alias and a resolvable type, otherwise the entry is skipped; a later entry
		/// with the same alias replaces the earlier type.
		/// </summary>
		private void parseMatcherTypeElement(XElement node)
		{
			string attribute = XmlHelper.GetAttribute(node, "platform", (string)null);
			if (attribute != null && attribute != this._platform)
			{
				return;
			}
			string attribute2 = XmlHelper.GetAttribute(node, "alias", (string)null);
			if (attribute2 == null)
			{
				return;
			}
			string attribute3 = XmlHelper.GetAttribute(node, "type", (string)null);
			if (attribute3 == null)
			{
				return;
			}
			Type type = TypeHelper.GetType(attribute3);
			if (type == null)
			{
				return;
			}
			this._matcherTypes[attribute2] = type;
		}

		private void parseLookupVariablesElement(XElement element)
		{
			foreach (XElement xelement in element.Elements())
			{
				if (xelement.Name.LocalName == XmlLookupVariableElement)
				{
					this.parseLookupVariableElement(xelement);
				}
			}
		}

		/// <summary>
		/// Stores the Alias element itself under its key attribute; a later entry with the same key
		/// replaces the earlier one.
		/// </summary>
		private void parseLookupVariableElement(XElement node)
		{
			string attribute = XmlHelper.GetAttribute(node, "platform", (string)null);
			if (attribute != null && attribute != this._platform)
			{
				return;
			}
			string attribute2 = XmlHelper.GetAttribute(node, "key", (string)null);
			if (attribute2 == null)
			{
				return;
			}
			this._lookupVariables[attribute2] = node;
		}

		/// <summary>
		/// The recogniser is kept only if its LoadFrom succeeds, and it is appended, so list order
		/// follows the document.
		/// </summary>
		private void parseCardSwipeRecogniserElement(XElement node)
		{
			string attribute = XmlHelper.GetAttribute(node, "platform", (string)null);
			if (attribute != null && attribute != this._platform)
			{
				return;
			}
			CardSwipeRecogniser cardSwipeRecogniser = new CardSwipeRecogniser(this);
			if (cardSwipeRecogniser.LoadFrom(node))
			{
				this._recognisers.Add(cardSwipeRecogniser);
			}
		}

		/// <summary>
		/// Sorting with b.Grade - a.Grade puts the highest grade first; for grades 3, 7 and 5 the
		/// recogniser graded 7 is applied. List.Sort is not stable, so any of several equally
		/// graded recognisers may win. The method returns false when no recogniser returns a
		/// result, and Apply is then never called.
		/// </summary>
		public bool Match(RecognisedCardSwipe cardSwipe, IDictionary userData)
		{
			List<GradeMatchResult> list = new List<GradeMatchResult>();
			foreach (CardSwipeRecogniser cardSwipeRecogniser in this._recognisers)
			{
				GradeMatchResult gradeMatchResult = cardSwipeRecogniser.GradeMatch(cardSwipe, userData);
				if (gradeMatchResult != null)
				{
					list.Add(gradeMatchResult);
				}
			}
			if (list.Count > 0)
			{
				list.Sort((GradeMatchResult a, GradeMatchResult b) => (int)(b.Grade - a.Grade));
				list[0].CardSwipeRecogniser.Apply(cardSwipe, list[0]);
			}
			return list.Count > 0;
		}

		/// <summary>
		/// Returns null for an unknown alias, which callers treat as "skip" or "fail".
		/// </summary>
		public Type GetMatcherType(string alias)
		{
			Type result;
			this._matcherTypes.TryGetValue(alias, out result);
			return result;
		}

		public string Platform
		{
			get
			{
				return this._platform;
			}
		}

		/// <summary>
		/// Exposes the live dictionary, not a copy.
		/// </summary>
		public Dictionary<string, XElement> LookupVariables
		{
			get
			{
				return this._lookupVariables;
			}
		}

		private string _platform;

		private Dictionary<string, Type> _matcherTypes = new Dictionary<string, Type>();

		private List<CardSwipeRecogniser> _recognisers = new List<CardSwipeRecogniser>();

		private Dictionary<string, XElement> _lookupVariables = new Dictionary<string, XElement>();
	}
}
