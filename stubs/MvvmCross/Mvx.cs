// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.IoC;

namespace MvvmCross;

public static class Mvx
{
    /// <summary>Null until MvxIoCProvider.Initialize (the setup) has run.</summary>
    public static IMvxIoCProvider? IoCProvider => MvxIoCProvider.Instance;
}
