// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation;

/// <summary>
/// Builds the view model (through the loader: IoC, Prepare, Prepare(parameter), Initialize) and
/// hands it to the platform's IMvxViewPresenter when one is registered. With no presenter there
/// is no view, so the navigation itself plays the view's part: the view model shown before
/// disappears and is destroyed, the new one is created and appears.
/// </summary>
public class MvxNavigationService : IMvxNavigationService
{
    private readonly IMvxViewModelLoader _ViewModelLoader;
    private readonly object _ShownLock = new();
    private IMvxViewModel? _Shown;

    public MvxNavigationService(IMvxViewModelLoader viewModelLoader)
    {
        _ViewModelLoader = viewModelLoader;
    }

    public Task<bool> Navigate(Type viewModelType)
    {
        return Show(_ViewModelLoader.LoadViewModel(new MvxViewModelRequest(viewModelType)));
    }

    public Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param)
    {
        return Show(_ViewModelLoader.LoadViewModel(new MvxViewModelRequest(viewModelType), param));
    }

    public Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel
    {
        return Navigate(typeof(TViewModel));
    }

    private async Task<bool> Show(IMvxViewModel viewModel)
    {
        if (Mvx.IoCProvider?.TryResolve<IMvxViewPresenter>(out var presenter) == true)
            return await presenter.Show(new MvxViewModelInstanceRequest(viewModel));

        IMvxViewModel? previous;
        lock (_ShownLock)
        {
            previous = _Shown;
            _Shown = viewModel;
        }

        if (previous is not null)
        {
            previous.ViewDisappearing();
            previous.ViewDisappeared();
            previous.ViewDestroy(true);
        }

        viewModel.ViewCreated();
        viewModel.ViewAppearing();
        viewModel.ViewAppeared();
        return true;
    }
}
