// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Reflection;

namespace MvvmCross.IoC;

/// <summary>Registration by naming convention over an assembly's types.</summary>
public static class MvxTypeExtensions
{
    /// <summary>The assembly's non-abstract classes that have a public constructor.</summary>
    public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
    {
        Type?[] types;
        try
        {
            types = assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException ex)
        {
            types = ex.Types;
        }

        return types
            .OfType<Type>()
            .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters)
            .Where(t => t.GetConstructors(BindingFlags.Public | BindingFlags.Instance).Length > 0);
    }

    public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
    {
        return types.Where(t => t.Name.EndsWith(endingWith, StringComparison.Ordinal));
    }

    /// <summary>Pairs each type with every interface it implements.</summary>
    public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
    {
        return types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));
    }

    /// <summary>
    /// Binds each interface to its implementation, built through IoCConstruct on the first resolve
    /// of any of them; all the interfaces of one type share that one instance.
    /// </summary>
    public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
    {
        var provider = Mvx.IoCProvider ?? throw new InvalidOperationException("MvxIoCProvider is not initialized");

        foreach (var pair in pairs)
        {
            if (pair.ServiceTypes.Count == 0)
                continue;

            var implementationType = pair.ImplementationType;
            object? instance = null;
            var instanceLock = new object();
            Func<object> creator = () =>
            {
                lock (instanceLock)
                {
                    return instance ??= provider.IoCConstruct(implementationType);
                }
            };

            foreach (var serviceType in pair.ServiceTypes)
            {
                provider.RegisterSingleton(serviceType, creator);
            }
        }
    }
}
