/*
 * Holds price templates keyed by case-insensitive id, loads them from XML, saves them to XML and
 * builds working copies from saved state. Membership follows each template's TemplateManager
 * property: Add and Remove only set or clear that link, while the internal _Add and _Remove change
 * the list itself. Loading reads a TemplateManager element, loads each child into a new Template
 * and passes the ones that load to Add, which also stamps the manager's Version. CreateFromState
 * finds a loaded template by the id in a state document and returns a clone filled from that
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    public class TemplateManager : IEnumerable
    {
        private const string XmlTemplateManagerElement = "TemplateManager";
        private readonly List<Template> _templates = new List<Template>();
        private readonly object _sync = new object();

        public EditTypeCache EditTypeCache { get; set; } = new EditTypeCache();

        public ushort Version { get; set; }

        public Template Add(Template template)
        {
            template.TemplateManager = this;
            // The version is copied at this moment, so later changes to Version do not reach
            // templates already added.
            template._version = this.Version;
            return template;
        }

        protected internal void _Add(Template template)
        {
            lock (_sync)
            {
                // A second template whose id differs only in letter case, such as "Fare" after
                // "fare", is rejected with an exception.
                if (_templates.Any(t => t.Id.Equals(template.Id, StringComparison.OrdinalIgnoreCase)))
                    throw new Exception();

                _templates.Add(template);
            }
        }

        public bool Remove(Template template)
        {
            lock (_sync)
            {
                if (template.TemplateManager != this)
                    return false;
                template.TemplateManager = null;
                return true;
            }
        }

        protected internal void _Remove(Template template)
        {
            // Ids are compared with ordinal, case-sensitive equality here, and only the last
            // matching entry is removed.
            for (int i = _templates.Count - 1; i >= 0; i--)
            {
                if (template.Id == _templates[i].Id)
                {
                    _templates.RemoveAt(i);
                    break;
                }
            }
        }

        public void Save(XDocument document)
        {
            var templateManagerElem = new XElement(XmlTemplateManagerElement);
            // XDocument allows one root element, so the document passed in must not already have a
            // root.
            document.Add(templateManagerElem);

            foreach (var template in _templates)
            {
                template.Save(templateManagerElem);
            }
        }

        public int Count
        {
            get
            {
                return _templates.Count;
            }
        }

        public Template this[int index]
        {
            get
            {
                return _templates[index];
            }
        }

        public Template this[string templateId]
        {
            get
            {
                // Returns null when no id matches.
                return _templates.Where(t => t.Id.Equals(templateId, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            }
        }

        public bool LoadFrom(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                // A fixed namespace prefix in the raw text is replaced with
                // TaxiTabletUniversal.Core.ClientProtocol before parsing, so type names written
                // with that prefix resolve under this namespace.
                var x = XDocument.Parse(reader.ReadToEnd().Replace("MelbeMex.Taxi", "TaxiTabletUniversal.Core.ClientProtocol"));
                // The first node must be the root element; a leading comment would make this cast
                // fail.
                return LoadFrom((XElement)x.Document.FirstNode);
            }
        }

        public bool LoadFrom(XElement templateManagerElm)
        {
            // A root with another name loads nothing, yet the method still returns true, as it
            // does in every case.
            if (templateManagerElm.Name.LocalName == XmlTemplateManagerElement)
            {
                foreach (XElement templateElm in templateManagerElm.Elements())
                {
                    var template = new Template();
                    if (template.Load(templateElm))
                    {
                        Add(template);
                    }
                }
            }

            return true;
        }

        public void Clear()
        {
            // The loop ends only if clearing TemplateManager removes the template from _templates.
            while (_templates.Count > 0)
                _templates[0].TemplateManager = null;
        }

        public IEnumerator GetEnumerator()
        {
            return _templates.GetEnumerator();
        }

        private SpecialFieldsManager _specialFieldsManager;

        public SpecialFieldsManager SpecialFieldsManager
        {
            get
            {
                // A manager is created on first read when none was assigned.
                if (_specialFieldsManager == null)
                    _specialFieldsManager = new SpecialFieldsManager();
                return _specialFieldsManager;
            }
            set
            {
                _specialFieldsManager = value;
            }
        }

        public Template CreateFromState(XDocument doc, bool isFinalized)
        {
            Template newTemplate = null;
            XElement templateElm = (XElement)doc.Document.FirstNode;
            // If attribute "i" is missing, templateId is null, nothing matches and the method
            // returns null.
            string templateId = (string)templateElm.Attribute("i");

            Template original = _templates.Where(t => t.Id.Equals(templateId, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (original != null)
            {
                newTemplate = original.CloneTemplate();
                // The clone receives the state, so the loaded template in the list is left
                // unchanged.
                newTemplate.LoadState(templateElm, isFinalized);
            }
            return newTemplate;
        }
    }
}
