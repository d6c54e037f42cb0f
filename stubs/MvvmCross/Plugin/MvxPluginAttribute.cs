// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.Plugin;

/// <summary>Marks an IMvxPlugin that the setup loads, before the application initializes.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class MvxPluginAttribute : Attribute
{
}
