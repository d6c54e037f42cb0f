// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Views.Fragments;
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

    /// <summary>
    /// A fragment element of the layout (its class in class or android:name) is created in the
    /// activity, as Android's fragment manager does, and its view stands for the element.
    /// </summary>
    public override View? OnCreateView(View? parent, string name, Context context, IAttributeSet attrs)
    {
        if (name != "fragment")
            return base.OnCreateView(parent, name, context, attrs);
        var className = attrs.GetAttributeValue(null, "class") ?? attrs.GetAttributeValue("http://schemas.android.com/apk/res/android", "name");
        var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className!)).First(t => t is not null)!;
        return AddFragment((MvxFragment)Activator.CreateInstance(type)!, parent as ViewGroup).View;
    }

    /// <summary>
    /// What Android's fragment manager does to a fragment it adds: it is attached to the activity,
    /// created (loading its view model when it has none) and its view created for the container.
    /// </summary>
    internal MvxFragment AddFragment(MvxFragment fragment, ViewGroup? container)
    {
        fragment.Activity = this;
        SupportFragmentManager.Fragments.Add(fragment);
        fragment.OnCreate(null);
        fragment.PerformCreateView(LayoutInflater, container);
        return fragment;
    }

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
