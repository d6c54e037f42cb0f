using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// This manager holds custom field definitions keyed by id. A later definition with the same id
    /// replaces the earlier one.
    /// </summary>
    public class SpecialFieldsManager
    {
        #region xml load constants and helpers

        private const string XmlSpecialFieldsElement = "SpecialFields";
        private const string XmlSpecialFieldElement = "SpecialField";
        private const string XmlSpecialFieldTypeNameAttribute = "type";
        private const string XmlSpecialFieldTextAttribute = "text";
        private const string XmlSpecialFieldIdAttribute = "id";
        private const string XmlSpecialFieldAllowMultipleAttribute = "allowMultiple";

        #endregion

        /// <summary>
        /// Container for all specialfields, keyed by their id.
        /// </summary>
        private Dictionary<string, SpecialField> _acceptedSpecialFields=new Dictionary<string, SpecialField>();

        /// <summary>
        /// Implementation.
        /// </summary>
        public SpecialFieldsManager()
        {
        }

        /// <summary>
        /// Loads a SpecialFields xml document that looks like this:
        /// <![CDATA[
        /// <SpecialFields>
        ///		<SpecialField type="Telerik.WinControls.UI.RadTextBox, Telerik.WinControls.UI, Version=2009.0.610.35, Culture=neutral, PublicKeyToken=5bb2a467cbec794e" id="BookerTel" text="Telephone" />
        /// </SpecialFields>
        /// ]]>
        /// type is a type name that can be resolved by the special field caller.
        /// Examples: Telerik.WinControls.UI.RadTextBox, Telerik.WinControls.UI, Version=2009.0.610.35, Culture=neutral, PublicKeyToken=5bb2a467cbec794e
        ///			  System.Windows.Forms.ToolStripMenuItem, System.Windows.Forms, Version=2.0.0.0
        /// id will map to the ConfigId property on the real screenobjects.
        /// text is the translated text we want to see.
        /// </summary>
        /// <param name="doc"></param>
        public void Load(XDocument doc)
        {
            // Only root elements named SpecialFields are read. Namespaces are ignored because
            // names are compared by LocalName.
            foreach (var specialFieldsElement in doc.Elements())
            {
                if (specialFieldsElement.Name.LocalName == XmlSpecialFieldsElement)
                {
                    foreach (var specialFieldElement in specialFieldsElement.Elements())
                    {
                        if (specialFieldElement.Name.LocalName == XmlSpecialFieldElement)
                        {
                            string typeName=(string)specialFieldElement.Attribute(XmlSpecialFieldTypeNameAttribute);
                            // An entry is silently skipped if it lacks a type, id or text, or if
                            // its type name does not resolve. The type is resolved before the id
                            // and text are checked.
                            if (typeName != null)
                            {
                                Type type=TypeHelper.GetType(typeName);
                                if (type != null)
                                {
                                    string id =(string)specialFieldElement.Attribute(XmlSpecialFieldIdAttribute);
                                    if (id != null)
                                    {
                                        string text =(string)specialFieldElement.Attribute(XmlSpecialFieldTextAttribute);
                                        if (text != null)
                                        {
                                            Add(id, text, type);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new SpecialField
        /// </summary>
        /// <param name="id">id to use as name for some ConfigId property at runtime.</param>
        /// <param name="text">text to use when showing the SpecialField.</param>
        /// <param name="canAssignToType">Type that can be assigned to at runtime.</param>
        public void Add(string id, string text, Type canAssignToType)
        {
            // The indexer assignment overwrites any existing entry for the id instead of throwing.
            _acceptedSpecialFields[id] = new SpecialField(id, text, canAssignToType);
        }

        /// <summary>
        /// Gets the SpecialField registered with the supplied id.
        /// </summary>
        /// <param name="id">id of the SpecialField.</param>
        /// <returns>the SpecialField for the id.</returns>
        public SpecialField this[string id]
        {
            get
            {
                // This throws KeyNotFoundException for an unknown id.
                return _acceptedSpecialFields[id];
            }
        }

        /// <summary>
        /// Returns all registered accepted specialfields.
        /// </summary>
        /// <param name="assignToType">type to return all specialfields for.</param>
        /// <returns>specialfields or an empty array</returns>
        public SpecialField[] GetForType(Type assignToType)
        {
            // Only fields whose accepted type the supplied type inherits from are returned.
            return _acceptedSpecialFields.Values
                .Where(field => field.FieldType.GetTypeInfo().IsAssignableFrom(assignToType.GetTypeInfo()))
                .ToArray();
        }

        /// <summary>
        /// This class is the container class for a specific specialfield.
        /// a specialfield can later on be given to client objects that accept the assigntotype.
        /// In other words, specialfields are only active/visible for clientobjects that inherit from the type they accept.
        /// </summary>
        public class SpecialField
        {
            /// <summary>
            /// Implementation.
            /// </summary>
            /// <param name="type">type to test.</param>
            public SpecialField(String id, string text, Type type)
            {
                Id = id;
                Text = text;
                FieldType = type;
            }

            /// <summary>
            /// Gets the ConfigId used to set a unique ConfigId on the client object.
            /// </summary>
            public string Id { get; private set; }

            /// <summary>
            /// Gets the text that must be shown on the clientobject if the client supplied a good container for the clientobject.
            /// </summary>
            public string Text { get; private set; }

            // Gets the Type that this SpecialField supports.
            public Type FieldType { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
