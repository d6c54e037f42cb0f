using Android.Content;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Plugins.Droid.ValteRel.Voip;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Tests.PluginsDroid;

public class VoipServiceTests
{
    [Fact]
    public async Task VoipService_registers_the_user_and_broadcasts_the_registered_state_with_the_licence_refused()
    {
        var logged = new List<string>();
        EventHandler<(LogType, string message, string, string, LogPriority, Exception?, Dictionary<string, object>?, string, string, int)> log = (_, e) => { lock (logged) logged.Add(e.message); };
        PluginLogger.OnLogRequest += log;
        var service = new ValteRelService();
        service.OnCreate();
        var binder = (ValteRelService.MyBinder)service.OnBind(new Intent());
        var registered = new TaskCompletionSource<bool>();
        var receiver = new Receiver(intent => registered.TrySetResult(intent.GetBooleanExtra(ValteRelService.EXTRA_REGISTER_STATE, false)));
        service.RegisterReceiver(receiver, new IntentFilter(ValteRelService.REGISTER_CHANGE_ACTION));
        try
        {
            Assert.Equal(0, binder.InitializeEngine(VoipLogLevel.Normal, VoipTransport.Udp));
            binder.registerSipServer("127.0.0.1", "1001", "secret", 5060, true, "", 3478, "", 0, VoipTransport.Udp, "1001", "PCMA,OPUS",
                                     true, 3600, 5, false);

            Assert.True(await registered.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            Assert.True(binder.GetCallManager().regist);
            lock (logged) Assert.Contains("Using Wrong VOIP License", logged);
        }
        finally
        {
            PluginLogger.OnLogRequest -= log;
            service.UnregisterReceiver(receiver);
            service.OnDestroy();
        }
    }

    private sealed class Receiver(Action<Intent> onReceive) : BroadcastReceiver
    {
        public override void OnReceive(Context? context, Intent? intent) => onReceive(intent!);
    }
}
