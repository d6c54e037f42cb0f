using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol {
    #region Configuration related types
        
    /// <summary>
    /// A type that writes and reads one instance of itself on a stream; the read must consume
    /// exactly the bytes the write produced.
    /// </summary>
    public interface IBinarySerializer {
		void SerializeOne(Stream stream);
		void DeserializeOne(Stream stream);
	}

	/// <summary>
	/// A read-only node in the configuration tree; indexers return the given default when the key
	/// is absent.
	/// </summary>
	public interface IConfigSection {
		/// <summary>
		/// Get a filename from a configuration value, or return a default if not found
		/// </summary>
		string GetFileName(string key, string defaultFileName);
		/// <summary>
		/// Create an instance of a class specified by its class name in configuration under a key
		/// </summary>
		object CreateInstance(string key);
		/// <summary>
		/// Is the configuration element under this section secure?
		/// </summary>
		bool IsSecure {get;}
		/// <summary>
		/// GetValue ignoring case
		/// </summary>
		string GetValue(string keyIgnoreCase);
		/// <summary>
		/// Get a setting value, or return the default given
		/// </summary>
		string this[string key, string defaultValue]{get;}
		/// <summary>
		/// Get a setting value, or return the default given
		/// </summary>
		int this[string key, int defaultValue]{get;}
		/// <summary>
		/// Get a setting value, or return the default given
		/// </summary>
		bool this[string key, bool defaultValue]{get;}
		
        /// <summary>
        /// The overload with a case flag chooses whether the section name match ignores case.
        /// </summary>
        IConfigSection GetConfigSection(string section, bool ignoreCase);
        IConfigSection GetConfigSection(string section);
		/// <summary>
		/// Get the sub sections of this section
		/// </summary>
		IConfigSection[] GetSections();
		/// <summary>
		/// The storaged key under which this value is stored
		/// </summary>
		string Key {get;}
		/// <summary>
		/// Get the raw configuration element that was provided.
		/// </summary>
		System.Xml.Linq.XElement CustomElement {get;}

		/// <summary>
		/// Timestamp on when the configuration was changed
		/// </summary>
		System.DateTime ChangedTimeStamp {get;}
	}
	/// <summary>
	/// A type that sets itself up from its XML element and the document that owns it.
	/// </summary>
	public interface IConfigureFromNode {
		void Configure(object document, System.Xml.Linq.XElement configElement);
	}
	#endregion
}
