// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.Content;

namespace MvvmCross.Platforms.Android.Binding.Views;

/// <summary>The adapter an MvxLinearLayout fills its children from.</summary>
public class MvxAdapterWithChangedEvent : MvxAdapter
{
    public MvxAdapterWithChangedEvent(Context context) : base(context)
    {
    }
}
