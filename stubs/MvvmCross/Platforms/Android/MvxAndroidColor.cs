// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.UI;

namespace MvvmCross.Platforms.Android;

/// <summary>The Android IMvxNativeColor the setup registers for the view models that take one.</summary>
internal sealed class MvxAndroidColor : IMvxNativeColor
{
}
