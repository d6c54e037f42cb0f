// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace MvvmCross.Platforms.Android.Binding.Views;

/// <summary>A linear layout whose children come from its adapter.</summary>
public class MvxLinearLayout : LinearLayout
{
    public MvxLinearLayout(Context context, IAttributeSet? attrs, MvxAdapterWithChangedEvent adapter) : base(context, attrs)
    {
        Adapter = adapter;
    }

    public MvxAdapterWithChangedEvent Adapter { get; }
}
