// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	/// <summary>A parcel: the values written, read back in the order written.</summary>
	public partial class Parcel
	{
		readonly List<object?> values = new ();
		int position;

		public static Parcel Obtain () => new Parcel ();

		public void Recycle ()
		{
			values.Clear ();
			position = 0;
		}

		public void SetDataPosition (int pos) => position = pos;

		object? Read () => position < values.Count ? values [position++] : null;

		public void WriteString (string? val) => values.Add (val);

		public string? ReadString () => Read () as string;

		public void WriteInt (int val) => values.Add (val);

		public int ReadInt () => Read () is int i ? i : 0;

		public void WriteDouble (double val) => values.Add (val);

		public double ReadDouble () => Read () is double d ? d : 0;

		public void WriteStrongBinder (IBinder? val) => values.Add (val);

		public IBinder? ReadStrongBinder () => Read () as IBinder;

		public void WriteInterfaceToken (string interfaceName) => values.Add (interfaceName);

		public void EnforceInterface (string interfaceName)
		{
			if (ReadString () != interfaceName)
				throw new Java.Lang.SecurityException ("Binder invocation to an incorrect interface");
		}

		/// <summary>No exception travels in a parcel of this process: the marker is an int 0.</summary>
		public void WriteNoException () => values.Add (0);

		public void ReadException () => Read ();
	}
}
