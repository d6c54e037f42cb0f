// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.OS;
using AndroidX.AppCompat.App;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views;

/// <summary>
/// An activity bound to a view model: its lifecycle drives the view model's View* lifecycle. One
/// created without a view model (e.g. started by an intent) loads one of ViewModelType.
/// </summary>
public abstract class MvxActivity : AppCompatActivity
{
    public IMvxViewModel? ViewModel { get; set; }

    /// <summary>The view model type loaded when the activity is created without one; null for none.</summary>
    protected virtual Type? ViewModelType => null;

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        if (ViewModel is null && ViewModelType is not null && Mvx.IoCProvider?.TryResolve<IMvxViewModelLoader>(out var loader) == true)
        {
            ViewModel = loader.LoadViewModel(new MvxViewModelRequest(ViewModelType));
        }

        ViewModel?.ViewCreated();
    }

    /// <summary>The layout is inflated and then set as the activity's view (SetContentView(View)).</summary>
    public override void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

    protected override void OnStart()
    {
        base.OnStart();
        ViewModel?.ViewAppearing();
    }

    protected override void OnResume()
    {
        base.OnResume();
        ViewModel?.ViewAppeared();
    }

    protected override void OnPause()
    {
        base.OnPause();
        ViewModel?.ViewDisappearing();
    }

    protected override void OnStop()
    {
        base.OnStop();
        ViewModel?.ViewDisappeared();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ViewModel?.ViewDestroy(true);
    }
}
