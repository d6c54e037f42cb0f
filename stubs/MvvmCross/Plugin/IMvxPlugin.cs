// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.Plugin;

public interface IMvxPlugin
{
    /// <summary>Registers the plug-in's services in the IoC provider.</summary>
    void Load();
}
