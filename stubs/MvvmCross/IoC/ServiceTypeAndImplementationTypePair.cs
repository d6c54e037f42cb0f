// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.IoC;

public class ServiceTypeAndImplementationTypePair
{
    public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
    {
        ServiceTypes = serviceTypes;
        ImplementationType = implementationType;
    }

    public List<Type> ServiceTypes { get; }

    public Type ImplementationType { get; }
}
