// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.ViewModels;

public interface IMvxApplication
{
    /// <summary>Registers the application's services and its app start; the setup calls it once.</summary>
    void Initialize();
}
