/*
 * Registers Java package mappings with TypeManager, here two empty arrays so none are added, and
 * holds a helper that resolves a Java type name to a managed Type through such mappings.
 */
#pragma warning disable 1591

namespace Java.Interop {
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string [] {
				},
				new System.Converter<string, System.Type> [] {
				}
			);
		}

		[System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2057")]
		static System.Type? Lookup (string[] mappings, string javaType)
		{
			// A Java type with no mapping returns null before Type.GetType is tried.
			string? assemblyQualifiedName = TypeManager.LookupTypeMapping (mappings, javaType);
			if (assemblyQualifiedName == null)
				return null;
			return System.Type.GetType (assemblyQualifiedName);
		}
	}
}

#pragma warning restore 1591
