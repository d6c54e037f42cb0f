// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace MvvmCross.Platforms.Android.Binding.Views;

/// <summary>The list view the layouts declare; the project only reads its Count.</summary>
public class MvxListView : ListView
{
    public MvxListView(Context context, IAttributeSet? attrs) : base(context, attrs)
    {
    }
}
