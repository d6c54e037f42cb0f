// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.

namespace Microsoft.Maui.ApplicationModel;

/// <summary>
/// The activity in front: the one last handed to Init.
/// </summary>
public static class Platform
{
    public static Android.App.Activity? CurrentActivity { get; private set; }

    public static Android.Content.Context AppContext => Android.App.Application.Context;

    public static void Init(Android.App.Activity activity, Android.OS.Bundle? bundle) => CurrentActivity = activity;
}
