using Android.App;
using Android.Content;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Droid;

// Android's part for the driver app: create the application, launch the launcher activity and run
// its lifecycle, print each screen the presenter shows, until the input closes.
var system = new Instrumentation();
var application = new MainApplication();
system.CallApplicationOnCreate(application);

var splash = new SplashScreen { Intent = new Intent(application, typeof(SplashScreen)) };
Console.WriteLine($"activity: {nameof(SplashScreen)}");
system.CallActivityOnCreate(splash, null);
Mvx.IoCProvider!.RegisterSingleton<IMvxViewPresenter>(new PrintingPresenter(Mvx.IoCProvider.Resolve<IMvxViewPresenter>()));
system.CallActivityOnStart(splash);
system.CallActivityOnResume(splash);

while (Console.ReadLine() != null)
{
}

/// <summary>Prints each screen the app's presenter shows: the view and its view model.</summary>
sealed class PrintingPresenter(IMvxViewPresenter presenter) : IMvxViewPresenter
{
    public async Task<bool> Show(MvxViewModelRequest request)
    {
        var shown = await presenter.Show(request);
        var view = typeof(SplashScreen).Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && ShowsViewModel(t, request.ViewModelType));
        Console.WriteLine($"screen: {view?.Name} ({request.ViewModelType.Name})");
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
