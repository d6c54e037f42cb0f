// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	/// <summary>Holds the package lookups each binding registers and reads their mapping tables.</summary>
	public static class TypeManager
	{
		static readonly Dictionary<string, Converter<string, Type?>> packages = new Dictionary<string, Converter<string, Type?>> ();

		public static void RegisterPackages (string [] packageNames, Converter<string, Type?> [] lookup)
		{
			lock (packages) {
				for (int i = 0; i < packageNames.Length; i++)
					packages [packageNames [i]] = lookup [i];
			}
		}

		public static void RegisterPackages (string [] packageNames, Func<string, Type?> [] lookup)
		{
			RegisterPackages (packageNames, Array.ConvertAll (lookup, f => new Converter<string, Type?> (f)));
		}

		/// <summary>Entries read "java/Name:Managed.Name" in ordinal order of their Java names.</summary>
		public static string? LookupTypeMapping (string []? mappings, string javaType)
		{
			if (mappings == null)
				return null;
			int lo = 0, hi = mappings.Length - 1;
			while (lo <= hi) {
				int mid = lo + (hi - lo) / 2;
				string entry = mappings [mid];
				int colon = entry.IndexOf (':');
				int c = string.CompareOrdinal (entry.Substring (0, colon < 0 ? entry.Length : colon), javaType);
				if (c == 0)
					return colon < 0 ? null : entry.Substring (colon + 1);
				if (c < 0)
					lo = mid + 1;
				else
					hi = mid - 1;
			}
			return null;
		}
	}
}
