// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.Binding.Bindings.Target.Construction;

/// <summary>Where a setup registers custom target bindings; the project registers none.</summary>
public interface IMvxTargetBindingFactoryRegistry
{
}
