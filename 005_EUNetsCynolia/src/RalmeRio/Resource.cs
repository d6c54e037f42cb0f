/*
 * Declares a Resource class that adds nothing to its Android designer base.
 */
namespace RalmeRio
{
    public class Resource : global::_Microsoft.Android.Resource.Designer.Resource
    {
        public Resource() : base()
        {
        }
    }
}
