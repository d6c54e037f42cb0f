using Android.App;
using Android.Content;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Droid;

// Android's part for the driver app: create the application, launch the launcher activity and run
// its lifecycle, print each screen the presenter shows, until the input closes. The app's files
// folder (LocalApplicationData, as on Android) is a fresh one of this run: a clean device.
Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("AndroidHost-").FullName);
var system = new Instrumentation();
var application = new MainApplication();
system.CallApplicationOnCreate(application);

var splash = new SplashScreen { Intent = new Intent(application, typeof(SplashScreen)) };
Console.WriteLine($"activity: {nameof(SplashScreen)}");
system.CallActivityOnCreate(splash, null);
var printing = new PrintingPresenter(Mvx.IoCProvider!.Resolve<IMvxViewPresenter>());
Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(printing);
system.CallActivityOnStart(splash);
system.CallActivityOnResume(splash);

// The app starts in the background; its first screen is waited for before the input is read.
await Task.WhenAny(printing.FirstShown.Task, Task.Delay(TimeSpan.FromSeconds(30)));

while (Console.ReadLine() != null)
{
}

/// <summary>Prints each screen the app's presenter shows: the view and its view model.</summary>
sealed class PrintingPresenter(IMvxViewPresenter presenter) : IMvxViewPresenter
{
    public TaskCompletionSource FirstShown { get; } = new();

    public async Task<bool> Show(MvxViewModelRequest request)
    {
        var shown = await presenter.Show(request);
        var view = typeof(SplashScreen).Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && ShowsViewModel(t, request.ViewModelType));
        Console.WriteLine($"screen: {view?.Name} ({request.ViewModelType.Name})");
        FirstShown.TrySetResult();
        return shown;
    }

    static bool ShowsViewModel(Type view, Type viewModelType)
    {
        for (var type = view.BaseType; type != null; type = type.BaseType)
        {
            if (type.IsGenericType && type.GenericTypeArguments[0] == viewModelType
                && (type.GetGenericTypeDefinition() == typeof(MvxActivity<>) || type.GetGenericTypeDefinition() == typeof(MvxFragment<>)))
                return true;
        }
        return false;
    }
}
