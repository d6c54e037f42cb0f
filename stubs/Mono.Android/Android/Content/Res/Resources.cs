// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Reflection;

namespace Android.Content.Res
{
	/// <summary>
	/// The app's resources: the ids are the constants of the Resource classes (Resource.Layout,
	/// Resource.Id, Resource.Drawable ...) of the loaded assemblies; the screen is a 1280x800 mdpi one.
	/// </summary>
	public partial class Resources : Java.Lang.Object
	{
		public virtual Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics ();

		/// <summary>The Resource class naming the id in its nested class kind (Layout, Id, ...), and the name.</summary>
		internal static (Type ResourceClass, string Name)? FindResource (string kind, int id)
		{
			foreach (var resourceClass in ResourceClasses ()) {
				var field = resourceClass.GetNestedType (kind)?.GetFields (BindingFlags.Public | BindingFlags.Static)
					.FirstOrDefault (f => f.FieldType == typeof (int) && (int) f.GetValue (null)! == id);
				if (field != null)
					return (resourceClass, field.Name);
			}
			return null;
		}

		internal static int? GetIdentifier (Type resourceClass, string kind, string name) =>
			resourceClass.GetNestedType (kind)?.GetField (name, BindingFlags.Public | BindingFlags.Static)?.GetValue (null) as int?;

		static IEnumerable<Type> ResourceClasses () =>
			AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => !a.IsDynamic)
				.SelectMany (a => { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.OfType<Type> ().ToArray (); } })
				.Where (t => t.Name == "Resource" && t.GetNestedType ("Layout") != null);

		public class NotFoundException : Android.Util.AndroidException
		{
			public NotFoundException (string? name) : base (name)
			{
			}
		}
	}
}
