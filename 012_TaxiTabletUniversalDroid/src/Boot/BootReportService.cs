/*
 * Runs a background job that, once enqueued by the boot receiver, ticks every five seconds on a
 * handler. The first clean tick registers the devices saved in the preboot store, and later ticks
 * only log which devices are connected. OnHandleWork creates the UtcTimestamper and posts the
 * first tick. Each tick reposts for as long as the timestamper is non-null, so StopWork ends the
 * loop by clearing it; StopWork also makes later OnHandleWork calls return early. The instance
 * that started the loop is exposed through Instance.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using AndroidX.Core.App;
using System;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Droid.Boot
{
    [Service(
        Name = "taxiTabletUniversal.Droid.Boot.BootReportService",
        Permission = "android.permission.BIND_JOB_SERVICE")]
    public class BootReportService : JobIntentService
    {
        /// <summary>
        /// The Java class and JOB_ID are handed together to JobIntentService, which expects all
        /// work for one service class to use the same job ID.
        /// </summary>
        static Java.Lang.Class cls = Java.Lang.Class.FromType(typeof(BootReportService));
        public static int JOB_ID = 1;

        /// <summary>
        /// Set only when OnHandleWork starts the loop, and StopWork does not clear it.
        /// </summary>
        private static BootReportService _instance;
        private UtcTimestamper timestamper;
        Handler handler;
        Action runnable;

        /// <summary>
        /// False until a pass over the preboot devices finishes without an exception; after that
        /// every tick takes the logging-only branch. An exception part-way leaves it false, so the
        /// next tick starts the whole pass again from the first device.
        /// </summary>
        bool HasStartedBTConnections = false;

        public static BootReportService Instance
        {
            get { return _instance; }
        }

        public async Task TryToSetupBluetoothConnectionsAsync()
        {
            Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "TryToSetupBluetoothConnectionsAsync");

            // Later ticks only log devices that have an address and report connected; nothing is
            // reconnected here.
            if (HasStartedBTConnections)
            {
                try
                {
                    foreach (IODevice iod in AppState.Devices.IODevices.Values)
                    { 
                        if (
                            (null != iod.SelectedDeviceAddressData) && 
                            (iod.IsConnected))
                        {
                            Log.WriteLine(
                                LogPriority.Debug,
                                "DriverAppBootReceiver",
                                $" iod: {iod.DeviceName}  isConnected: {iod.IsConnected}  IsAttemptingToConnect {iod.IsAttemptingToConnect} address: {iod.SelectedDeviceAddressData.Name}");
                        }
                    }
                }
                catch (Exception ecx)
                {
                    Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "checking bt devices exception:  " + ecx.ToString());
                }

                return;
            }
            try
            {
                foreach (var prebootDevice in AppState.PrebootStorage.PrebootDevices)
                {
                    if (!string.IsNullOrWhiteSpace(prebootDevice.DeviceAddress))
                    {
                        Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", " creating device in preboot service for  " + prebootDevice.DeviceType + $" and trying to start it {prebootDevice.DeviceAddress}");
                    }
                    else
                    {
                        Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", " creating device in preboot service for  " + prebootDevice.DeviceType);
                    }
                    // Devices are added one after another, each awaited before the next starts.
                    await AppState.Devices.AddSerialDeviceAsync(prebootDevice, false);
                }

                foreach (IODevice iod in AppState.Devices.IODevices.Values)
                {
                    string deviceName = "";
                    if (null != iod.SelectedDeviceAddressData)
                    {
                        deviceName = iod.SelectedDeviceAddressData.Name;

                        Log.WriteLine(
                            LogPriority.Debug,
                            "DriverAppBootReceiver",
                            $" right ater registratiuon iod: {iod.DeviceName}  isConnected: {iod.IsConnected}  IsAttemptingToConnect {iod.IsAttemptingToConnect} address: {deviceName}");
                    }
                }

                HasStartedBTConnections = true;
            }
            catch (Exception ecx)
            {
                Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "creating fdsfd exception:  " + ecx.ToString());
            }
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // A Handler built without a looper binds to the thread running OnCreate, the main
            // thread for a service. The ticks therefore run there, not on the job's worker thread.
            handler = new Handler();
        }

        private string GetFormattedTimestamp ()
        {
            // Returns null once StopWork has cleared the timestamper.
            return timestamper?.GetFormattedTimestamp();
        }

        public static void EnqueueWork(Context context, Intent work)
        {
            EnqueueWork(context, cls, JOB_ID, work);
        }

        /// <summary>
        /// Clearing the timestamper is what stops the loop, because the next tick sees null and
        /// does not repost. Setting isStarted false makes any work enqueued later return at once.
        /// </summary>
        public void StopWork()
        {
            Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "OnStartCommand: The service is stopping.");

            timestamper = null;

            StopForeground(true);
            StopSelf();

            isStarted = false;
        }

        /// <summary>
        /// Starts true so the first OnHandleWork proceeds; once StopWork sets it false, this
        /// instance never starts the loop again.
        /// </summary>
        bool isStarted = true;

        protected override void OnHandleWork(Intent work)
        {
            Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "OnHandleWork");

            if (!isStarted)
            {
                Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "Stopping now");
                return;
            }

            try
            {
                // The lambda reposts the runnable field rather than itself, so if a later
                // OnHandleWork reassigns the field, the loop continues with the newest lambda.
                // Being async and run later by the handler, its exceptions are not seen by the
                // catch below.
                runnable = async () =>
                {
                    Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "running runable");

                    if (null != timestamper)
                    {
                        var msg = timestamper.GetFormattedTimestamp();

                        // The next tick is posted only after this await completes, so a slow
                        // device pass delays the loop instead of overlapping another tick.
                        await TryToSetupBluetoothConnectionsAsync();

                        var broadcastIntent = new Intent("BootReportService.Notification.Action");
                        broadcastIntent.PutExtra("broadcast_message", msg);

                        handler.PostDelayed(runnable, 5000);

                        Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", " comms connstatus " + AppState.CommsUdp.ConnectionStatus.ToString());
                    }
                };

                // A second enqueue while the loop runs finds a timestamper and only replaces the
                // runnable, so no second loop starts.
                if (null == timestamper)
                {
                    timestamper = new UtcTimestamper(this);

                    handler.PostDelayed(runnable, 5000);

                    isStarted = true;

                    _instance = this;
                }
            }
            catch (Exception exc)
            {
                Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", exc.Message);
            }
        }
    }

    /// <summary>
    /// Remembers a UTC start time and formats the time elapsed since then; Restart resets the start
    /// to now.
    /// </summary>
    public class UtcTimestamper
    {
        DateTime startTime;
        Service _Service;

        public UtcTimestamper(Service service)
        {
            startTime = DateTime.UtcNow;

            _Service = service;
        }

        public string GetFormattedTimestamp()
        {

            TimeSpan span = System.DateTime.UtcNow.Subtract(startTime);

            // The constant "c" format prints days only when nonzero, so 90 seconds after start the
            // span reads 00:01:30 followed by fractional seconds.
            return String.Format("Service started at {0} ({1:c} ago).", startTime, span);
        }

        public void Restart()
        {
            startTime = DateTime.UtcNow;
        }
    }
}
