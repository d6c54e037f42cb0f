// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views.Fragments;

/// <summary>
/// A fragment bound to a view model: its lifecycle drives the view model's View* lifecycle. One
/// created without a view model loads one of ViewModelType.
/// </summary>
public abstract class MvxFragment : Fragment
{
    private LayoutInflater? _Inflater;
    private View? _View;

    public IMvxViewModel? ViewModel { get; set; }

    /// <summary>The view model type loaded when the fragment is created without one; null for none.</summary>
    protected virtual Type? ViewModelType => null;

    /// <summary>The view OnCreateView returned.</summary>
    public override View? View => _View;

    public override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        if (ViewModel is null && ViewModelType is not null && Mvx.IoCProvider?.TryResolve<IMvxViewModelLoader>(out var loader) == true)
        {
            ViewModel = loader.LoadViewModel(new MvxViewModelRequest(ViewModelType));
        }

        ViewModel?.ViewCreated();
    }

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        _Inflater = inflater;
        return base.OnCreateView(inflater, container, savedInstanceState);
    }

    /// <summary>
    /// Inflates the layout with the inflater given to OnCreateView. The layouts' MvxBind attributes
    /// are not read here: there is no XML binding engine behind the stand-in.
    /// </summary>
    public View? BindingInflate(int resourceId, ViewGroup? viewGroup, bool attachToParent)
    {
        return _Inflater?.Inflate(resourceId, viewGroup, attachToParent);
    }

    public override void OnStart()
    {
        base.OnStart();
        ViewModel?.ViewAppearing();
    }

    public override void OnResume()
    {
        base.OnResume();
        ViewModel?.ViewAppeared();
    }

    public override void OnPause()
    {
        base.OnPause();
        ViewModel?.ViewDisappearing();
    }

    public override void OnStop()
    {
        base.OnStop();
        ViewModel?.ViewDisappeared();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        ViewModel?.ViewDestroy(true);
    }

    // What Android's fragment manager does to a fragment it adds to a container; MvxActivity.AddFragment calls it.
    internal void PerformCreateView(LayoutInflater inflater, ViewGroup? container)
    {
        _View = OnCreateView(inflater, container, null);
    }
}
