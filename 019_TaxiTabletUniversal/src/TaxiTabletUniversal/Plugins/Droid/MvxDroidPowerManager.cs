using Android.Content;
using Android.OS;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Battery level from the battery manager and the battery optimization state from the power
    /// manager.
    /// </summary>
    public class MvxDroidPowerManager : IPowerManager
    {
        private readonly Context _Context = Android.App.Application.Context;

        public byte BatteryLevel
        {
            get
            {
                var batteryManager = _Context.GetSystemService(Context.BatteryService) as BatteryManager;
                return (byte)(batteryManager?.GetIntProperty((int)BatteryProperty.Capacity) ?? 0);
            }
        }

        public bool IsBatteryOptimizationDisabled =>
            (_Context.GetSystemService(Context.PowerService) as PowerManager)?.IsIgnoringBatteryOptimizations(_Context.PackageName) ?? false;

        /// <summary>
        /// Asks the user to let the app run without battery optimization.
        /// </summary>
        public void PromptToDisableBatteryOptimization()
        {
            var intent = new Intent(Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations, Android.Net.Uri.Parse("package:" + _Context.PackageName));
            intent.SetFlags(ActivityFlags.NewTask);
            _Context.StartActivity(intent);
        }
    }
}
