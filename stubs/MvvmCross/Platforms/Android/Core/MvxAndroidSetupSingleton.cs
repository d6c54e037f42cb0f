// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.Content;
using MvvmCross.IoC;

namespace MvvmCross.Platforms.Android.Core;

/// <summary>
/// Holds the application's one setup: the class named Setup deriving from MvxAndroidSetup in the
/// loaded assemblies, created and initialized on the first EnsureInitialized.
/// </summary>
public sealed class MvxAndroidSetupSingleton
{
    private static readonly object InstanceLock = new();
    private static MvxAndroidSetupSingleton? _Instance;

    private readonly Context? _ApplicationContext;
    private MvxAndroidSetup? _Setup;

    private MvxAndroidSetupSingleton(Context? applicationContext)
    {
        _ApplicationContext = applicationContext;
    }

    public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context? applicationContext)
    {
        lock (InstanceLock)
        {
            return _Instance ??= new MvxAndroidSetupSingleton(applicationContext);
        }
    }

    public void EnsureInitialized()
    {
        lock (InstanceLock)
        {
            if (_Setup is null)
            {
                _Setup = (MvxAndroidSetup)Activator.CreateInstance(FindSetupType())!;
                _Setup.PlatformInitialize(_ApplicationContext);
            }
            _Setup.Initialize();
        }
    }

    private static Type FindSetupType()
    {
        return AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a => a.CreatableTypes())
            .FirstOrDefault(t => t.Name == "Setup" && typeof(MvxAndroidSetup).IsAssignableFrom(t))
            ?? throw new InvalidOperationException("No class named Setup deriving from MvxAndroidSetup was found");
    }
}
