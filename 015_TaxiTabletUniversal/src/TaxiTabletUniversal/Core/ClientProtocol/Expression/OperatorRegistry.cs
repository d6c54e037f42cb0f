/*
 * Maps operator tokens to IOperator implementations, optionally ignoring case, and can fill itself
 * from an XML description. LoadOperators reads the whole stream and looks under an operators root
 * for language elements whose syntax attribute equals the requested one. For each child of such an
 * element it creates the named type, lets the instance configure itself, and registers it under
 * the child's key attribute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Diagnostics.CodeAnalysis;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    /// <summary>
    /// Add and TryGetValue are serialised by the lock. Changing CaseInsensitive after adding
    /// entries makes existing keys with upper-case letters unreachable.
    /// </summary>
    public class OperatorRegistry
    {
        private object _sync = new Object();
        private Dictionary<String, IOperator> _registry = new Dictionary<String, IOperator>();
        private bool _caseInsensitive = true;

        public bool CaseInsensitive
        {
            get { return _caseInsensitive; }
            set { _caseInsensitive = value; }
        }

        public void Add(String operatorToken, IOperator operatorImpl)
        {
            // While CaseInsensitive is on, keys are lower-cased on both Add and lookup, so "AND"
            // and "and" reach the same entry.
            if (_caseInsensitive)
                operatorToken = operatorToken.ToLower();
            lock (_sync)
            {
                // Indexer assignment, so adding an existing key replaces the earlier operator
                // rather than throwing.
                _registry[operatorToken] = operatorImpl;
            }
        }

        public Boolean TryGetValue(String operatorToken, [NotNullWhen(true)] out IOperator value)
        {
            if (_caseInsensitive)
                operatorToken = operatorToken.ToLower();
            lock (_sync)
            {
                return _registry.TryGetValue(operatorToken, out value);
            }
        }

        public void LoadOperators(Stream stream, String syntax)
        {
            // Disposing the reader also closes the caller's stream.
            using (StreamReader reader = new StreamReader(stream))
            {
                XDocument document = XDocument.Parse(reader.ReadToEnd());
                loadFromDocument(document, syntax);
            }
        }

        private void loadFromDocument(XDocument doc, String syntax)
        {
            // XDocument.Elements yields only the root, so the root must be named operators; any
            // other root loads nothing.
            foreach (XElement element in doc.Elements())
            {
                if (element.Name == "operators")
                {
                    foreach (XElement element2 in element.Elements())
                    {
                        if (element2.Name == "language" &&
                            (String)element2.Attribute("syntax") == syntax)
                        {
                            loadFromLanguageNode(element2);
                        }
                    }
                }
            }
        }

        private void loadFromLanguageNode(XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                String token = (String)child.Attribute("key");
                // Children lacking a key or type attribute are skipped without error.
                if (token == null)
                    continue;
                String type = (String)child.Attribute("type");
                if (type == null)
                    continue;

                Object op = Activator.CreateInstance(TypeHelper.GetType(type));

                IConfigureFromNode config = op as IConfigureFromNode;
                if (config != null)
                {
                    // Configured before registration, with this registry passed as the document
                    // argument.
                    config.Configure(this, child);
                }

                IOperator opImpl = op as IOperator;
                // Instances that are not IOperator are created and configured but never
                // registered.
                if (opImpl != null)
                {
                    this.Add(token, opImpl);
                }
            }
        }
    }
}
