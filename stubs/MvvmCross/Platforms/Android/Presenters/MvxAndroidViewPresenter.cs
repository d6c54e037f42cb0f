// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Reflection;
using Android.App;
using Android.Views;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Presenters;

/// <summary>
/// Shows a view model in its view: the MvxActivity&lt;T&gt; or MvxFragment&lt;T&gt; of the view
/// assemblies whose T is the view model's type. The presenter does what Android would: it creates
/// the view, sets its ViewModel and runs its lifecycle. An activity is kept, one per type, and
/// brought back to the front when shown again for the same view model. A fragment replaces the one
/// in its [MvxFragmentPresentation] content frame of the host activity (its view added to that
/// frame), the host being shown first if it is not in front (its view model loaded through IoC).
/// </summary>
public class MvxAndroidViewPresenter : IMvxViewPresenter
{
    private readonly Assembly[] _ViewAssemblies;
    private readonly List<MvxActivity> _Activities = new();
    private readonly Dictionary<(MvxActivity Host, int ContentId), MvxFragment> _Fragments = new();
    private readonly Dictionary<Type, Type> _ViewTypes = new();
    private readonly Instrumentation _Instrumentation = new();
    private readonly object _Lock = new();

    public MvxAndroidViewPresenter(IEnumerable<Assembly> viewAssemblies)
    {
        _ViewAssemblies = viewAssemblies.ToArray();
    }

    public Task<bool> Show(MvxViewModelRequest request)
    {
        var viewModel = request is MvxViewModelInstanceRequest instanceRequest
            ? instanceRequest.ViewModelInstance
            : LoadViewModel(request.ViewModelType);
        lock (_Lock)
        {
            var viewType = FindViewType(request.ViewModelType);
            if (typeof(MvxFragment).IsAssignableFrom(viewType))
                ShowFragment(viewType, viewModel);
            else
                ShowActivity(viewType, viewModel);
        }

        return Task.FromResult(true);
    }

    private void ShowActivity(Type viewType, IMvxViewModel viewModel)
    {
        var current = _Activities.LastOrDefault();
        if (current is not null && current.GetType() == viewType && current.ViewModel == viewModel)
            return;

        if (current is not null)
        {
            _Instrumentation.CallActivityOnPause(current);
            ForEachFragmentOf(current, f => f.OnPause());
            // The current activity is stopped before the new one is created and resumed. Android
            // resumes the new activity before it stops the one it covers.
            _Instrumentation.CallActivityOnStop(current);
            ForEachFragmentOf(current, f => f.OnStop());
        }

        var existing = _Activities.FirstOrDefault(a => a.GetType() == viewType);
        if (existing is not null && existing.ViewModel == viewModel)
        {
            _Activities.Remove(existing);
            _Activities.Add(existing);
            _Instrumentation.CallActivityOnStart(existing);
            ForEachFragmentOf(existing, f => f.OnStart());
            _Instrumentation.CallActivityOnResume(existing);
            ForEachFragmentOf(existing, f => f.OnResume());
            return;
        }

        // An instance of this type holding another view model is destroyed and replaced, so the
        // stack never holds two of one type. Android's standard launch keeps the old instance
        // below a new one.
        if (existing is not null)
        {
            _Activities.Remove(existing);
            ForEachFragmentOf(existing, DestroyFragment);
            RemoveFragmentsOf(existing);
            _Instrumentation.CallActivityOnDestroy(existing);
        }

        var activity = (MvxActivity)Activator.CreateInstance(viewType)!;
        activity.ViewModel = viewModel;
        _Activities.Add(activity);
        _Instrumentation.CallActivityOnCreate(activity, null);
        _Instrumentation.CallActivityOnStart(activity);
        ForEachFragmentOf(activity, f => f.OnStart());
        _Instrumentation.CallActivityOnResume(activity);
        ForEachFragmentOf(activity, f => f.OnResume());
    }

    private void ShowFragment(Type viewType, IMvxViewModel viewModel)
    {
        var attribute = viewType.GetCustomAttribute<MvxFragmentPresentationAttribute>()
            ?? throw new InvalidOperationException($"{viewType.Name} has no MvxFragmentPresentation attribute");

        var host = _Activities.LastOrDefault();
        if (host?.ViewModel?.GetType() != attribute.ActivityHostViewModelType)
        {
            host = _Activities.LastOrDefault(a => a.ViewModel?.GetType() == attribute.ActivityHostViewModelType);
            var hostViewModel = host?.ViewModel ?? LoadViewModel(attribute.ActivityHostViewModelType);
            ShowActivity(FindViewType(attribute.ActivityHostViewModelType), hostViewModel);
            host = _Activities.Last();
        }

        if (_Fragments.Remove((host, attribute.FragmentContentId), out var previous))
            DestroyFragment(previous);

        var fragment = (MvxFragment)Activator.CreateInstance(viewType)!;
        fragment.ViewModel = viewModel;
        _Fragments[(host, attribute.FragmentContentId)] = fragment;
        var container = host.FindViewById(attribute.FragmentContentId) as ViewGroup;
        host.AddFragment(fragment, container);
        if (fragment.View is not null)
            container?.AddView(fragment.View);
        fragment.OnStart();
        fragment.OnResume();
    }

    private static void DestroyFragment(MvxFragment fragment)
    {
        fragment.OnPause();
        fragment.OnStop();
        fragment.OnDestroyView();
        if (fragment.View?.Parent is ViewGroup container)
            container.RemoveView(fragment.View);
        fragment.OnDestroy();
        fragment.Activity?.SupportFragmentManager.Fragments.Remove(fragment);
    }

    private void ForEachFragmentOf(MvxActivity host, Action<MvxFragment> action)
    {
        foreach (var fragment in host.SupportFragmentManager.Fragments.OfType<MvxFragment>().ToList())
            action(fragment);
    }

    private void RemoveFragmentsOf(MvxActivity host)
    {
        foreach (var key in _Fragments.Keys.Where(k => k.Host == host).ToList())
            _Fragments.Remove(key);
    }

    private static IMvxViewModel LoadViewModel(Type viewModelType)
    {
        var provider = Mvx.IoCProvider ?? throw new InvalidOperationException("MvxIoCProvider is not initialized");
        return provider.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(viewModelType));
    }

    /// <summary>The non-abstract MvxActivity&lt;T&gt; or MvxFragment&lt;T&gt; whose T is the view model type.</summary>
    private Type FindViewType(Type viewModelType)
    {
        if (!_ViewTypes.TryGetValue(viewModelType, out var viewType))
        {
            viewType = _ViewAssemblies
                .SelectMany(a => a.CreatableTypes())
                .FirstOrDefault(t => ViewModelTypeOf(t) == viewModelType)
                ?? throw new InvalidOperationException($"No view found for {viewModelType.Name}");
            _ViewTypes[viewModelType] = viewType;
        }
        return viewType;
    }

    private static Type? ViewModelTypeOf(Type viewType)
    {
        for (var type = viewType.BaseType; type is not null; type = type.BaseType)
        {
            if (type.IsGenericType
                && (type.GetGenericTypeDefinition() == typeof(MvxActivity<>) || type.GetGenericTypeDefinition() == typeof(MvxFragment<>)))
            {
                return type.GenericTypeArguments[0];
            }
        }
        return null;
    }
}
