using System;

namespace Sybeno.RBA.SDK.Message
{
	/// <summary>
	/// Identifies a property as being an RBA Message Identifer
	/// </summary>
	public class RBAMessageAttribute : Attribute
	{
		string _identifier;

		public string Identifier
		{
			get { return _identifier; }
		}

		/// <summary>
		/// The identifier is the message code prefix, such as "00.".
		/// </summary>
		public RBAMessageAttribute(string identifier)
		{
			_identifier = identifier;
		}
	}
	/// <summary>
	/// Identifies a property as one to be read and written
	/// </summary>
	public class RBAField : Attribute
	{
		private bool _includeToString;
		public bool IncludeToString
		{
			get { return _includeToString; }
			set { _includeToString = value; }
		}

	}
}
