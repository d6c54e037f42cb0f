// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views;

public abstract class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
{
    public new TViewModel? ViewModel
    {
        get => (TViewModel?)base.ViewModel;
        set => base.ViewModel = value;
    }

    protected override Type? ViewModelType => typeof(TViewModel);
}
