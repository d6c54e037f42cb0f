/*
 * Base class for device protocol messages. Each subclass writes itself through WriteTo on an
 * RBAByteWriter, which is exposed as Data, and parses itself through ReadFrom on an RBAByteReader,
 * reached through InitializeFromBytes. The constructor reads the identifier once from the class's
 * RBAMessage attribute, so a subclass without that attribute cannot be constructed.
 */
using System;
using System.Text;
using System.Reflection;

namespace Sybeno.RBA.SDK.Message
{
	public abstract class BaseMessage
	{
		private string _identifier;
		protected BaseMessage()
		{
			_identifier = MakeIdentifier(this.GetType());
		}

		public void InitializeFromBytes(byte[] data)
		{
			RBAByteReader reader = new RBAByteReader(data);
			ReadFrom(reader);
		}

		private int _retries = 3;

		public int Retries
		{
			get { return _retries; }
			set { _retries = value; }
		}


		
		[RBAField(IncludeToString=false)]
		public string Identifier
		{
			get
			{
				return _identifier;
			}
		}

		[RBAField(IncludeToString = false)]
		public byte[] Data
		{
			get
			{
				RBAByteWriter writer = new RBAByteWriter();
				// Serialises again on every read, so each access reflects the current property
				// values.
				WriteTo(writer);
				return writer.Data;
			}
		}

		abstract protected void WriteTo(RBAByteWriter writer);
		abstract protected void ReadFrom(RBAByteReader reader);
		

		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			PropertyInfo[] properties = this.GetType().GetProperties();
			foreach (PropertyInfo p in properties)
			{
				object[] attributes = p.GetCustomAttributes(typeof(RBAField), false);
				// Properties with no RBAField attribute are always listed; those with one are
				// listed only when IncludeToString is true, which is why Identifier and Data are
				// left out.
				if (attributes.Length == 0 || (attributes[0] as RBAField).IncludeToString)
				{
					b.AppendFormat("{0}={1}, ", p.Name, p.GetValue(this, null));
				}
			}
			return b.ToString();
		}

		public string Type
		{
			get
			{
				string typeName = this.GetType().FullName;
				// For the nested type Sybeno.RBA.SDK.Message.x00_Offline+Request, the search finds
				// ".x00_Offline" and returns ".x00_Offline+Request", keeping the leading
				// separator.
				int startIdx = typeName.IndexOf(".x");
				if (startIdx == -1)
					startIdx = typeName.IndexOf("+x");

				return typeName.Substring(startIdx);
			}
		}


		public static string MakeIdentifier<T>()
		where T : BaseMessage
		{
			return MakeIdentifier(typeof(T));
		}

		public static string MakeIdentifier(Type type)
		{
			RBAMessageAttribute[] attributes = (RBAMessageAttribute[])type.GetCustomAttributes(typeof(RBAMessageAttribute), false);

			if (attributes.Length == 0)
			{
				throw new InvalidOperationException(string.Format("Message Type {0} must have RBAAttribute to define its Identifier", type.Name));
			}
			else
			{
				return attributes[0].Identifier;
			}
		}

		public string ASCII
		{
			get
			{
				// Field separator bytes (0x1C) are shown as [FS] so the serialised body can be
				// read as text.
				return ASCIIEncoding.UTF8.GetString(Data).Replace(((char)0x1C).ToString(), "[FS]");
			}
		}
	}
}
