// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Util
{
	public static partial class Collections
	{
		/// <summary>The elements an enumeration gives, in order.</summary>
		public static System.Collections.IList List (IEnumeration? e)
		{
			var list = new List<Java.Lang.Object?> ();
			while (e != null && e.HasMoreElements)
				list.Add (e.NextElement ());
			return list;
		}
	}
}
