using System;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public static class TypeHelper
	{
		/// <summary>
		/// Resolves a type from its full name, with or without an assembly name, by searching the
		/// loaded assemblies; null when none holds it.
		/// </summary>
		public static Type GetType(string typeName)
		{
			if (string.IsNullOrEmpty(typeName))
				return null;

			Type type = Type.GetType(typeName, false);
			if (type == null)
			{
				string fullName = typeName.Split(',')[0].Trim();
				type = AppDomain.CurrentDomain.GetAssemblies()
					.Select(assembly => assembly.GetType(fullName, false))
					.FirstOrDefault(found => found != null);
			}

			return type;
		}

		/// <summary>
		/// The object's type's full name without the assembly, as GetType reads it back.
		/// </summary>
		public static string GetUnqualifiedTypeName(object value)
		{
			return (value as Type ?? value.GetType()).FullName;
		}
	}
}
