// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
	/// <summary>
	/// Builds a view tree from a layout: the app's layout files (Resources/layout/NAME.xml, embedded in
	/// the assembly whose Resource.Layout class names the id) give one element a view, an element's
	/// name the view's class (a short name is an Android.Widget, Android.Views or Android.Webkit class,
	/// a dotted one a full class name), android:id="@+id/NAME" the id from the same Resource.Id class.
	/// The activity the inflater is for is asked first for each element's view (it creates a
	/// fragment element's fragment and gives its view).
	/// </summary>
	public partial class LayoutInflater : Java.Lang.Object
	{
		const string AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly string[] ShortNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

		LayoutInflater (Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public static LayoutInflater From (Context? context) => new LayoutInflater (context ?? Android.App.Application.Context);

		public View Inflate (int resource, ViewGroup? root) => Inflate (resource, root, root != null);

		public View Inflate (int resource, ViewGroup? root, bool attachToRoot)
		{
			var (resourceClass, name) = Android.Content.Res.Resources.FindResource ("Layout", resource)
				?? throw new Android.Content.Res.Resources.NotFoundException ($"Resource ID #0x{resource:x8}");
			using var stream = resourceClass.Assembly.GetManifestResourceStream ($"Resources/layout/{name}.xml")
				?? throw new Android.Content.Res.Resources.NotFoundException ($"Layout file Resources/layout/{name}.xml");
			var view = CreateView (XDocument.Load (stream).Root!, resourceClass);
			if (root != null && attachToRoot) {
				root.AddView (view);
				return root;
			}
			return view;
		}

		View CreateView (XElement element, Type resourceClass, ViewGroup? parent = null)
		{
			var attrs = new XmlAttributeSet (element);
			var view = (Context as Android.App.Activity)?.OnCreateView (parent, element.Name.LocalName, Context, attrs)
				?? CreateView (element.Name.LocalName, attrs);
			var id = element.Attribute (XName.Get ("id", AndroidNs))?.Value;
			if (id != null) {
				var idName = id.Substring (id.IndexOf ('/') + 1);
				view.Id = Android.Content.Res.Resources.GetIdentifier (resourceClass, "Id", idName)
					?? throw new InvalidOperationException ($"No id named {idName}");
			}
			if (view is ViewGroup group) {
				foreach (var child in element.Elements ())
					group.AddView (CreateView (child, resourceClass, group));
			}
			return view;
		}

		View CreateView (string name, IAttributeSet attrs)
		{
			var type = FindViewClass (name)
				?? throw new InvalidOperationException ($"Binary XML file: Error inflating class {name}");
			return (View) (type.GetConstructor (new [] { typeof (Context), typeof (IAttributeSet) }) is ConstructorInfo withAttrs
				? withAttrs.Invoke (new object [] { Context, attrs })
				: Activator.CreateInstance (type, Context)!);
		}

		static Type? FindViewClass (string name)
		{
			var names = name.Contains ('.') ? new [] { name } : ShortNamespaces.Select (ns => ns + name).ToArray ();
			return AppDomain.CurrentDomain.GetAssemblies ()
				.SelectMany (a => names.Select (n => a.GetType (n, false, true)))
				.FirstOrDefault (t => t != null && typeof (View).IsAssignableFrom (t));
		}

		sealed class XmlAttributeSet : IAttributeSet
		{
			readonly XElement element;

			public XmlAttributeSet (XElement element)
			{
				this.element = element;
			}

			public int AttributeCount => element.Attributes ().Count ();

			public string? GetAttributeValue (string? namespaceUri, string name) =>
				element.Attributes ().FirstOrDefault (a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;

			public int GetAttributeIntValue (string? namespaceUri, string attribute, int defaultValue) =>
				int.TryParse (GetAttributeValue (namespaceUri, attribute), out var value) ? value : defaultValue;

			public bool GetAttributeBooleanValue (string? namespaceUri, string attribute, bool defaultValue) =>
				bool.TryParse (GetAttributeValue (namespaceUri, attribute), out var value) ? value : defaultValue;
		}
	}
}
