using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Permissions;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Droid;

namespace TaxiTabletUniversal.Tests.Droid;

/// <summary>Test classes that touch AppState, IoC or other static state run one after another, on the started app.</summary>
[CollectionDefinition("AppState")]
public class AppStateCollection : ICollectionFixture<AppStartFixture>
{
}

/// <summary>
/// Starts the program as examples/AndroidHost does (MainApplication, SplashScreen's lifecycle, so Setup,
/// App and AppStart) on a fresh files folder, and keeps every request the app's presenter is given.
/// A clean device shows Permissions first: the driver presses Request until each is granted and
/// Setup shows.
/// </summary>
public sealed class AppStartFixture
{
    /// <summary>The app's files folder (LocalApplicationData, as on Android): a fresh one for the test run.</summary>
    public static string FilesDir { get; } = Directory.CreateTempSubdirectory("TaxiTabletUniversal.Tests-").FullName;

    /// <summary>Every test of the run, started app or not, stores its files in the fresh folder.</summary>
    [ModuleInitializer]
    internal static void UseFreshFilesDir() => Environment.SetEnvironmentVariable("XDG_DATA_HOME", FilesDir);

    private readonly RecordingPresenter _Presenter;

    public AppStartFixture()
    {
        var system = new Instrumentation();
        Application = new MainApplication();
        system.CallApplicationOnCreate(Application);
        Splash = new SplashScreen { Intent = new Intent(Application, typeof(SplashScreen)) };
        system.CallActivityOnCreate(Splash, null);
        _Presenter = new RecordingPresenter(Mvx.IoCProvider!.Resolve<IMvxViewPresenter>());
        Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(_Presenter);
        system.CallActivityOnStart(Splash);
        system.CallActivityOnResume(Splash);
        var permissions = (PermissionsViewModel)((MvxViewModelInstanceRequest)WaitForScreen<PermissionsViewModel>()).ViewModelInstance;
        for (var i = 0; i < 20 && !AppState.Permissions.IsAllGranted; i++)
        {
            Asked.AddRange(AppState.Permissions.PendingPermissions.Take(1));
            ((MvxAsyncCommand)permissions.RequestPermissionsCommand).ExecuteAsync().Wait();
        }
        WaitForScreen<SetupViewModel>();
    }

    public MainApplication Application { get; }

    /// <summary>The permissions the driver's Requests asked for, in order: each one pending (not granted) before its Request.</summary>
    public List<Permission> Asked { get; } = new();

    public SplashScreen Splash { get; }

    public IMvxIoCProvider IoC => Mvx.IoCProvider!;

    /// <summary>The requests the presenter was given, in order (the first is the start's first screen).</summary>
    public IReadOnlyList<MvxViewModelRequest> Shown
    {
        get { lock (_Presenter.Shown) return _Presenter.Shown.ToList(); }
    }

    /// <summary>Waits (10 s at most) until a request for TViewModel has been shown after the first <paramref name="after"/> requests.</summary>
    public MvxViewModelRequest WaitForScreen<TViewModel>(int after = 0) =>
        WaitForScreen(r => r.ViewModelType == typeof(TViewModel), after);

    public MvxViewModelRequest WaitForScreen(Func<MvxViewModelRequest, bool> match, int after = 0)
    {
        MvxViewModelRequest? found = null;
        if (!SpinWait.SpinUntil(() => (found = Shown.Skip(after).FirstOrDefault(match)) != null, TimeSpan.FromSeconds(10)))
            throw new TimeoutException("No such screen shown: " + string.Join(", ", Shown.Select(r => r.ViewModelType.Name)));
        return found!;
    }

    private sealed class RecordingPresenter(IMvxViewPresenter presenter) : IMvxViewPresenter
    {
        public List<MvxViewModelRequest> Shown { get; } = new();

        public async Task<bool> Show(MvxViewModelRequest request)
        {
            var shown = await presenter.Show(request);
            lock (Shown)
                Shown.Add(request);
            return shown;
        }
    }
}
