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

		static readonly Dictionary<Assembly, Type[]> resourceClasses = new ();

		/// <summary>The Resource classes of the loaded assemblies; an assembly is searched once.</summary>
		static IEnumerable<Type> ResourceClasses ()
		{
			lock (resourceClasses) {
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic && !resourceClasses.ContainsKey (a))) {
					Type[] types;
					try {
						types = assembly.GetTypes ();
					} catch (ReflectionTypeLoadException e) {
						types = e.Types.OfType<Type> ().ToArray ();
					}
					resourceClasses [assembly] = types.Where (t => t.Name == "Resource" && t.GetNestedType ("Layout") != null).ToArray ();
				}
				return resourceClasses.Values.SelectMany (t => t).ToList ();
			}
		}

		public class NotFoundException : Android.Util.AndroidException
		{
			public NotFoundException (string? name) : base (name)
			{
			}
		}
	}
}
