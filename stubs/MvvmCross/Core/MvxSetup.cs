// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin;
using MvvmCross.ViewModels;
using System.Reflection;

namespace MvvmCross.Core;

/// <summary>
/// The platform-independent start: the IoC provider, the main-thread dispatcher, the view model
/// loader and navigation, the platform's services (InitializePlatformServices), the [MvxPlugin]
/// plug-ins, then the application, whose Initialize registers its services and app start.
/// </summary>
public abstract class MvxSetup
{
    private readonly object _InitializeLock = new();

    public bool IsInitialized { get; private set; }

    public void Initialize()
    {
        lock (_InitializeLock)
        {
            if (IsInitialized)
                return;

            var provider = MvxIoCProvider.Initialize();
            provider.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(new MvxMainThreadAsyncDispatcher());
            provider.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader(provider));
            provider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(provider.Resolve<IMvxViewModelLoader>()));
            InitializePlatformServices(provider);
            LoadPlugins();

            var app = CreateApp();
            provider.RegisterSingleton(app);
            app.Initialize();
            IsInitialized = true;
        }
    }

    protected virtual void InitializePlatformServices(IMvxIoCProvider provider)
    {
    }

    protected abstract IMvxApplication CreateApp();

    /// <summary>Creates and loads every [MvxPlugin] IMvxPlugin in the plug-in assemblies.</summary>
    protected virtual void LoadPlugins()
    {
        var pluginTypes = GetPluginAssemblies()
            .SelectMany(a => a.CreatableTypes())
            .Where(t => typeof(IMvxPlugin).IsAssignableFrom(t) && t.IsDefined(typeof(MvxPluginAttribute), false));

        foreach (var pluginType in pluginTypes)
        {
            ((IMvxPlugin)Activator.CreateInstance(pluginType)!).Load();
        }
    }

    /// <summary>
    /// The setup's own assembly and, through their references, every assembly that uses
    /// MvvmCross; assemblies not loaded yet are loaded here.
    /// </summary>
    protected virtual IEnumerable<Assembly> GetPluginAssemblies()
    {
        var mvvmCrossName = typeof(MvxPluginAttribute).Assembly.GetName().Name;
        var found = new Dictionary<string, Assembly>();
        var pending = new Queue<Assembly>();
        pending.Enqueue(GetType().Assembly);

        while (pending.Count > 0)
        {
            var assembly = pending.Dequeue();
            if (!found.TryAdd(assembly.FullName!, assembly))
                continue;

            foreach (var reference in assembly.GetReferencedAssemblies())
            {
                try
                {
                    var referenced = Assembly.Load(reference);
                    if (referenced.GetReferencedAssemblies().Any(r => r.Name == mvvmCrossName))
                        pending.Enqueue(referenced);
                }
                catch (Exception ex) when (ex is IOException or BadImageFormatException)
                {
                    // A reference that cannot be loaded holds no plug-in we could use.
                }
            }
        }

        return found.Values;
    }
}
