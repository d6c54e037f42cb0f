using System.Runtime.CompilerServices;
using MvvmCross.Core;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>
/// Starts the core as the program does (IoC, plug-ins, Core.App) once for the test run, with the
/// app's data folder in a fresh temporary folder so no stored server or driver leaks in or out.
/// </summary>
public static class CoreStart
{
    [ModuleInitializer]
    internal static void UseTemporaryDataFolder()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("taxi-tests-").FullName);
    }

    private static readonly Lazy<Setup> _Setup = new(() =>
    {
        var setup = new Setup();
        setup.Initialize();
        // The dispatch link is made before any test stores a server, so each test's own connect
        // to its server is the only one.
        _ = AppState.CommsUdp;
        return setup;
    });

    public static void EnsureInitialized() => _ = _Setup.Value;

    private sealed class Setup : MvxSetup
    {
        protected override IMvxApplication CreateApp() => new App();
    }
}
