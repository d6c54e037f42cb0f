/*
 * Runs the launcher splash activity, which starts MvvmCross and then hands off to the app's first
 * view. Before setup it records that the launcher has run in this process. It takes a bootstrap
 * configuration from a deep link's authority and shows the app version. The version text turns
 * orange for certain version name formats.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.Graphics;
using Android.OS;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using System;
using System.Net;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Analytics;

namespace TaxiTabletUniversal.Droid;

[Activity(NoHistory = true, MainLauncher = true, Label = "Driver App by LORRIRIA", Theme = "@style/Theme.Splash", Icon = "@drawable/icon", ScreenOrientation = ScreenOrientation.SensorLandscape, Exported = true)]
[IntentFilter(new[] { Android.Content.Intent.ActionView }, DataScheme = "lorriria", DataHost = "*", Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable })]
public class SplashScreen : MvxStartActivity
{
    public SplashScreen() : base(Resource.Layout.Splash_Screen)
    {
    }

    /// <summary>Set once the launcher activity has been created in this process.</summary>
    public static bool AlreadyRunning { get; private set; }

    protected override void OnCreate(Bundle bundle)
    {
        AlreadyRunning = true;
        // Setup is finished synchronously before base.OnCreate so the start activity finds
        // MvvmCross ready.
        MvxAndroidSetupSingleton.EnsureSingletonAvailable(Application).EnsureInitialized();
        try
        {
            base.OnCreate(bundle);
        }
        catch (Exception)
        { }

        // For a link using the scheme in the intent filter, the encoded authority is URL-decoded
        // and stored as the bootstrap override; when there is no link or the authority is empty,
        // nothing changes.
        string? configuration = Intent?.Data?.EncodedAuthority;
        if (!string.IsNullOrEmpty(configuration))
        {
            App.ReconfigureBootstrap = WebUtility.UrlDecode(configuration);
        }

        // display application version, and text in orange color if we use version not intended for production
        TextView? appVersion = FindViewById(Resource.Id.app_version) as TextView;
        if (appVersion != null)
        {
            string versionName = PackageManager!.GetPackageInfo(PackageName!, 0)!.VersionName!;
            string[] parts = versionName.Split(".");
            if (parts.Length == 3 || (parts.Length >= 3 && !int.TryParse(parts[2], out _)))
            {
                appVersion.SetTextColor(new Color(0xD6, 0x6E, 0x12)); // orange color
            }
            appVersion.Text = "v" + versionName;
        }
    }

    public override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
    }

    protected override void OnPause()
    {
        try
        {
            base.OnPause();
        }
        catch (Exception ex)
        {
            Logger.LogException(nameof(SplashScreen), ex);
        }
    }

    protected override void OnResume()
    {
        base.OnResume();
    }

    protected override void OnStart()
    {
        base.OnStart();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
