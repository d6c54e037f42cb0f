// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross;

/// <summary>Tells the linker to keep a type; there is no linker here, so it only marks.</summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class PreserveAttribute : Attribute
{
    public bool AllMembers { get; set; }
}
