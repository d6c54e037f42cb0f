// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	/// <summary>Maps Java class names to managed types through the packages each binding registers.</summary>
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

		/// <summary>The managed type registered for a Java class name such as "org/x/Y", or null.</summary>
		public static Type? GetJavaToManagedType (string javaType)
		{
			int slash = javaType.LastIndexOf ('/');
			string package = slash < 0 ? "" : javaType.Substring (0, slash);
			Converter<string, Type?>? lookup;
			lock (packages) {
				if (!packages.TryGetValue (package, out lookup))
					return null;
			}
			return lookup (javaType);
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
