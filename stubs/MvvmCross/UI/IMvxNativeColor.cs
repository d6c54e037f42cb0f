// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.UI;

/// <summary>Converts colours to the platform's colour type; the view models only take it by injection.</summary>
public interface IMvxNativeColor
{
}
