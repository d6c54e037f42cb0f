using System;
using Android.Runtime;
using MvvmCross.Platforms.Android.Core;

namespace TaxiTabletUniversal.Droid;

/// <summary>
/// The Android application: created before any activity, it makes the MvvmCross setup singleton
/// available with itself as the application context, so the launcher activity finds Setup.
/// </summary>
[Application]
public class MainApplication : Application
{
    public MainApplication()
    {
    }

    public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public override void OnCreate()
    {
        base.OnCreate();
        MvxAndroidSetupSingleton.EnsureSingletonAvailable(this);
    }
}
