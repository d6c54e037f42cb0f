namespace TaxiTabletUniversal.AndroidResourceLibrary
{
	/// <summary>
	/// This is designer class stub for Android XML Resources provided in this library.
	/// </summary>
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource
	{
	}
}
