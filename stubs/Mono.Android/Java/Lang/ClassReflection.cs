// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Lang
{
	/// <summary>The host has no Java class path: looking a class up by name finds none.</summary>
	public partial class Class
	{
		public static Class ForName (string className) => throw new ClassNotFoundException (className);

		public virtual Reflect.Constructor GetDeclaredConstructor (params Class[]? parameterTypes) => new Reflect.Constructor ();

		public virtual Reflect.Method[] GetDeclaredMethods () => Array.Empty<Reflect.Method> ();

		public virtual Reflect.Method GetDeclaredMethod (string name, params Class[]? parameterTypes) =>
			GetDeclaredMethods ().FirstOrDefault (m => m.Name == name) ?? throw new NoSuchMethodException (name);
	}
}
