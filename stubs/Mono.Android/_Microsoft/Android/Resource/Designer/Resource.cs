// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace _Microsoft.Android.Resource.Designer
{
	/// <summary>The designer class the libraries' and the app's Resource classes derive from; it holds no ids itself.</summary>
	public partial class Resource
	{
	}
}
