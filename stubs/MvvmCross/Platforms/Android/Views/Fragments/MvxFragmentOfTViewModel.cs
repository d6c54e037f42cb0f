// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views.Fragments;

public abstract class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
{
    public new TViewModel? ViewModel
    {
        get => (TViewModel?)base.ViewModel;
        set => base.ViewModel = value;
    }

    protected override Type? ViewModelType => typeof(TViewModel);
}
