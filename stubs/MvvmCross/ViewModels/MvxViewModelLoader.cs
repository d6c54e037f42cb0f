// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Diagnostics;
using MvvmCross.IoC;

namespace MvvmCross.ViewModels;

/// <summary>
/// Builds view models through IoC: a type registered in the container (e.g. a singleton view
/// model) is resolved, any other is constructed with its constructor parameters resolved.
/// </summary>
public class MvxViewModelLoader : IMvxViewModelLoader
{
    private readonly IMvxIoCProvider _IoCProvider;

    public MvxViewModelLoader(IMvxIoCProvider iocProvider)
    {
        _IoCProvider = iocProvider;
    }

    public IMvxViewModel LoadViewModel(MvxViewModelRequest request)
    {
        if (request is MvxViewModelInstanceRequest instanceRequest)
            return instanceRequest.ViewModelInstance;

        var viewModel = Create(request.ViewModelType);
        viewModel.Start();
        viewModel.Prepare();
        RunInitialize(viewModel);
        return viewModel;
    }

    public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param)
    {
        if (request is MvxViewModelInstanceRequest instanceRequest)
            return instanceRequest.ViewModelInstance;

        var viewModel = Create(request.ViewModelType);
        viewModel.Start();
        viewModel.Prepare();
        PrepareWithParameter(viewModel, param);
        RunInitialize(viewModel);
        return viewModel;
    }

    private IMvxViewModel Create(Type viewModelType)
    {
        var viewModel = _IoCProvider.CanResolve(viewModelType)
            ? _IoCProvider.Resolve(viewModelType)
            : _IoCProvider.IoCConstruct(viewModelType);
        return (IMvxViewModel)viewModel;
    }

    /// <summary>
    /// Calls Prepare(parameter) of the IMvxViewModel&lt;T&gt; the view model implements whose T
    /// takes the parameter's runtime type (a parameter navigated as object still reaches it).
    /// </summary>
    private static void PrepareWithParameter<TParameter>(IMvxViewModel viewModel, TParameter param)
    {
        if (viewModel is IMvxViewModel<TParameter> typed)
        {
            typed.Prepare(param);
            return;
        }

        var parameterInterface = viewModel.GetType().GetInterfaces()
            .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxViewModel<>))
            .FirstOrDefault(i => param is null
                ? !i.GenericTypeArguments[0].IsValueType
                : i.GenericTypeArguments[0].IsInstanceOfType(param));

        if (parameterInterface is null)
            throw new InvalidOperationException($"{viewModel.GetType().Name} takes no parameter of type {param?.GetType().Name ?? typeof(TParameter).Name}");

        parameterInterface.GetMethod(nameof(IMvxViewModel<object>.Prepare))!.Invoke(viewModel, new object?[] { param });
    }

    /// <summary>Initialize runs until its first await; navigation does not wait for the rest, and a failure is traced.</summary>
    private static void RunInitialize(IMvxViewModel viewModel)
    {
        Task task;
        try
        {
            task = viewModel.Initialize();
        }
        catch (Exception ex)
        {
            task = Task.FromException(ex);
        }

        task.ContinueWith(t => Trace.TraceError($"{viewModel.GetType().Name}.Initialize failed: {t.Exception}"),
            TaskContinuationOptions.OnlyOnFaulted);
    }
}
