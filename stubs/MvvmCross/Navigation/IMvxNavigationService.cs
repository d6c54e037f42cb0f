// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation;

public interface IMvxNavigationService
{
    Task<bool> Navigate(Type viewModelType);

    Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param);

    Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel;
}
