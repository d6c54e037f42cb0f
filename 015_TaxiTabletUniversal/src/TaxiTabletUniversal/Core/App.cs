/*
 * Fills the MvvmCross container when the app starts. Every creatable type in this assembly whose
 * name ends in Service or Client is registered against its interfaces as a lazy singleton. View
 * models, the message service and device types are then registered one by one, and the log server
 * sink is added only when it is configured. Last, AppStart is named to choose the first screen.
 */
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using Serilog;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Brokers;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Services;
using TaxiTabletUniversal.Core.Logging;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core.ViewModels.DALRIVIO;
using TaxiTabletUniversal.Message.Interfaces;
using TaxiTabletUniversal.Message.Services;

namespace TaxiTabletUniversal.Core;

public class App : MvxApplication
{
    public static string? ReconfigureBootstrap { get; set; }

    public override void Initialize()
    {
        this.CreatableTypes()
            .EndingWith("Service")
            .AsInterfaces()
            .RegisterAsLazySingleton();

        this.CreatableTypes()
            .EndingWith("Client")
            .AsInterfaces()
            .RegisterAsLazySingleton();
        
        // Each view model is built once from its factory, so every injection and navigation shares
        // the same instance and its state.
        Mvx.IoCProvider!.RegisterSingleton<MainViewModel>(() => new MainViewModel());
        Mvx.IoCProvider!.RegisterSingleton<MessageViewModel>(() => new MessageViewModel());
        Mvx.IoCProvider!.RegisterSingleton<JobOfferViewModel>(() => new JobOfferViewModel());
        Mvx.IoCProvider!.RegisterSingleton<SoftMeterViewModel>(() => new SoftMeterViewModel());
        Mvx.IoCProvider!.RegisterSingleton<IvtSoftMeterViewModel>(() => new IvtSoftMeterViewModel());
        Mvx.IoCProvider!.RegisterSingleton<AppCloseViewModel>(() => new AppCloseViewModel());
        // Unlike the factories above, this instance is constructed at once, while Initialize runs.
        Mvx.IoCProvider!.RegisterSingleton<IMessageService>(new MessageService());

        // These two are registered by concrete type, so they must be resolved as SuburbNameService
        // and DataMeshPinpadBroker and not through an interface.
        Mvx.IoCProvider!.RegisterSingleton<SuburbNameService>(() => new SuburbNameService());
        Mvx.IoCProvider!.RegisterSingleton<DataMeshPinpadBroker>(() => new DataMeshPinpadBroker());

        // The log server (Seq) LOG_SERVER_URL names: each log line and analytics record is also
        // written to it, and the data usage report asks its health. Without it none is registered.
        var logServerUrl = Environment.GetEnvironmentVariable("LOG_SERVER_URL");
        if (!string.IsNullOrEmpty(logServerUrl))
        {
            Mvx.IoCProvider!.RegisterSingleton<LoggingService>(new LoggingService(new LoggerConfiguration().MinimumLevel.Debug().WriteTo.Seq(logServerUrl).CreateLogger(), logServerUrl));
        }
        
        RegisterCustomAppStart<AppStart>();

    }
}
