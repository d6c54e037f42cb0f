/*
 * Finds devices on the local network through Android network service discovery and opens a TCP
 * link to one of them. AddServiceTypeForDiscovery starts one discovery per service type with a
 * LorririaDiscoveryListener, which forwards found services to OnServiceFound. Each found service
 * is resolved through a LorririaResolveListener, whose result goes to AddNewNetworkAddressData;
 * that method keeps the address in BondedDevices and stops all discoveries once every requested
 * type has resolved. TryInitiateConnection connects a TcpClient to such an address and exposes it
 * as NetworkConnectionTxRx through MvxDroidNetworkStream, and Disconnect tears both down. Each
 * raises its attach or detach event and callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Sockets;

using Android.Net.Nsd;
using Android.Content;
using Android.App;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Implements IDiscoveryListener itself, but discoveries are registered with
    /// LorririaDiscoveryListener objects that call into it, one listener per discovery.
    /// </summary>
    public class MvxDroidNetworkConnectionManager : Java.Lang.Object, Android.Net.Nsd.NsdManager.IDiscoveryListener, INetworkConnectionManager
    {
        private MvxDroidNetworkStream _NetworkConnectionStream;
        /// <summary>
        /// Null until a connection succeeds, and null again after Disconnect.
        /// </summary>
        public ITxRx NetworkConnectionTxRx { get { return _NetworkConnectionStream; } }
        private TcpClient _NetworkSocket;
        private readonly object _OutstandingDiscoveriesAccessLock = new object();
        /// <summary>
        /// Service types with no resolved device yet; guarded by _OutstandingDiscoveriesAccessLock
        /// together with _DiscoveryListeners.
        /// </summary>
        private readonly List<string> _OutstandingDiscoveries = new List<string>();
        private readonly List<NsdManager.IDiscoveryListener> _DiscoveryListeners = new List<NsdManager.IDiscoveryListener>();
        private NsdManager _NsdManager;
        public event EventHandler<NetworkAddressData> NetworkDeviceAttached;
        public event EventHandler<NetworkAddressData> NetworkDeviceDetached;
        public Func<bool, ValueTask> ConnectActionAsync { get; set; }
        public Func<bool, ValueTask> DisconnectActionAsync { get; set; }
        /// <summary>
        /// Resolved devices. The class guards its own changes with _BondedDevicesLock, while
        /// callers receive the list itself.
        /// </summary>
        public List<NetworkAddressData> BondedDevices { get; } = new List<NetworkAddressData>();
        private readonly object _BondedDevicesLock = new object();
        private readonly object _DisconnectLock = new object();
        public bool IsNetworkHostSupported { get { return false; } }
        public MvxDroidNetworkConnectionManager()
        {
            // The NSD system service may be missing; then no discovery starts and only an error is
            // logged.
            _NsdManager = Application.Context.GetSystemService(Context.NsdService) as NsdManager;
            if (_NsdManager != null)
            {
                Core.AppState.Logger.Log("NDS", $"cretaed Network Discovery Listener", true, Constants.NSD, false);
            }
            else
            {
                Core.AppState.Logger.Log(LogType.ERROR, $"can not create Network Discovery Listener", true);
            }
        }

        public (bool successfullyConnected, string errorDescription) TryInitiateConnection(NetworkAddressData networkDeviceAddress, TransportLayerProtocolType protocol, bool isManualAction)
        {
            // A new link always replaces the one before.
            return TryInitiateConnection(networkDeviceAddress, protocol, isManualAction, true);
        }

        public (bool, string) TryInitiateConnection(NetworkAddressData networkDeviceAddress, TransportLayerProtocolType protocol, bool isManualAction, bool disconnectFirst)
        {
            (bool, string) retval;
            try
            {
                if (disconnectFirst)
                {
                    Disconnect(isManualAction);
                }

                // TcpClient.Connect blocks until connected and throws on failure, so a failed
                // attempt normally ends in the catch, not the null branch.
                _NetworkSocket = ConnectSocket(networkDeviceAddress.Address, networkDeviceAddress.Port);

                if (_NetworkSocket != null)
                {
                    _NetworkConnectionStream = new MvxDroidNetworkStream(_NetworkSocket);
                    retval = (true, null);
                }
                else
                {
                    retval = (false, "Error connecting Network Socket");
                }
            }
            catch (Exception ex)
            {
                // Clears any partial state and raises the detach callback and event before the
                // error is returned.
                Disconnect(isManualAction);
                retval = (false, "Error connecting Network device. Please check that your Network device is on and is available on the network.");
                Core.AppState.Logger.Log("Rfcomm", $"exception in TryInitiateConnection : {ex.ToString()}", true, "RFCOMM");
            }
            // The callback and attach event run only on success, after the stream is in place, so
            // handlers can use NetworkConnectionTxRx. The callback's ValueTask is not awaited.
            if (retval.Item1)
            {
                ConnectActionAsync?.Invoke(isManualAction);
                NetworkDeviceAttached?.Invoke(this, networkDeviceAddress);
            }
            return retval;
        }

        public void Disconnect(bool isManualAction)
        {
            try
            {
                lock (_DisconnectLock)
                {
                    // The stream is disposed before the socket is closed, and both fields are
                    // reset so a later connect starts clean.
                    if (NetworkConnectionTxRx != null)
                    {
                        if (NetworkConnectionTxRx is MvxDroidNetworkStream dbts)
                        {
                            dbts.Dispose();
                        }
                        _NetworkConnectionStream = null;
                    }

                    if (_NetworkSocket != null)
                    {
                        _NetworkSocket.Close();
                        _NetworkSocket = null;
                    }
                }
                // Runs outside the lock on every call, even when nothing was connected, e.g. when
                // TryInitiateConnection disconnects before its first link. The event carries null
                // as its data.
                DisconnectActionAsync?.Invoke(isManualAction);
                NetworkDeviceDetached?.Invoke(this, null);
            }
            catch (Exception ex)
            {
                Core.AppState.Logger.Log("Rfcomm", $"exception in MvxDroidBluetoothManager.Disconnect : {ex}", true, "RFCOMM");
            }
        }

        private TcpClient ConnectSocket(string server, int port)
        {
            TcpClient tcpClient = null;

            // Connect takes a host name or an address string, such as the HostAddress of a
            // resolved service.
            TcpClient soc = new TcpClient();
            soc.Connect(server, port);

            //// We are connected to the server
            if (soc.Connected)
            {
                // Null comes back only when Connect returns without the client reporting
                // Connected.
                tcpClient = soc;
            }
            return tcpClient;
        }

        /// <summary>
        /// The type is recorded so AddNewNetworkAddressData can tell when all requested types have
        /// resolved; a type is stored once however often it is added. Android takes a discovery
        /// listener for one discovery only, so each type is discovered with a listener of its own.
        /// </summary>
        public void AddServiceTypeForDiscovery(string serviceType)
        {
            Core.AppState.Logger.Log(Constants.NSD, $"adding {serviceType} to the list of discovery services", true, Constants.NSD);
            var discoveryListener = new LorririaDiscoveryListener(this);
            // With no NSD service nothing starts, yet the type is still recorded and stays
            // outstanding.
            _NsdManager?.DiscoverServices(serviceType, Android.Net.Nsd.NsdProtocol.DnsSd, discoveryListener);

            lock (_OutstandingDiscoveriesAccessLock)
            {
                _DiscoveryListeners.Add(discoveryListener);
                if (!_OutstandingDiscoveries.Contains(serviceType))
                {
                    _OutstandingDiscoveries.Add(serviceType);
                }
            }
        }

        public bool AddNewNetworkAddressData(NetworkAddressData nad)
        {
            Core.AppState.Logger.Log(Constants.NSD, $"AddNewNetworkAddressData: {nad.Name} address:{nad.Address}", true, Constants.NSD);

            var retval = true;
            lock (_BondedDevicesLock)
            {
                // List.Contains and Remove use NetworkAddressData's Equals, so an equal earlier
                // entry is dropped and the new one is appended at the end.
                if (BondedDevices.Contains(nad))
                {
                    BondedDevices.Remove(nad);
                }
                BondedDevices.Add(nad);
            }

            lock (_OutstandingDiscoveriesAccessLock)
            {
                // Leading dots are trimmed before matching: a resolved type "._svc._tcp" clears a
                // request recorded as "_svc._tcp".
                if (_OutstandingDiscoveries.Contains(nad.ServiceType.TrimStart('.')))
                {
                    _OutstandingDiscoveries.Remove(nad.ServiceType.TrimStart('.'));
                }

                // Discovery stops only after each recorded type has resolved at least one
                // device. Android throws IllegalArgumentException when a listener is not
                // registered; that is ignored.
                if (_OutstandingDiscoveries.Count == 0)
                {
                    foreach (var discoveryListener in _DiscoveryListeners)
                    {
                        try
                        {
                            _NsdManager?.StopServiceDiscovery(discoveryListener);
                        }
                        catch (Java.Lang.IllegalArgumentException)
                        {
                        }
                    }
                    // Once cleared, later resolves find no listener to stop; a new
                    // AddServiceTypeForDiscovery starts the cycle again.
                    _DiscoveryListeners.Clear();
                }
            }

            return retval;
        }

        public void OnDiscoveryStarted(string serviceType)
        {
            Core.AppState.Logger.Log(Constants.NSD, $"OnDiscoveryStarted: servicetype:{serviceType}", true, Constants.NSD);
        }

        public void OnDiscoveryStopped(string serviceType)
        {
            Core.AppState.Logger.Log(Constants.NSD, "OnDiscoveryStopped", true, Constants.NSD);
        }

        public void OnServiceFound(NsdServiceInfo serviceInfo)
        {
            Core.AppState.Logger.Log(Constants.NSD, "OnServiceFound " + serviceInfo.ServiceName, true, Constants.NSD);
            // Each found service gets its own resolve listener. In this code, found services
            // arrive only from discoveries started through a non-null _NsdManager.
            _NsdManager.ResolveService(serviceInfo, new LorririaResolveListener(this));
        }

        /// <summary>
        /// Lost services are left in BondedDevices.
        /// </summary>
        public void OnServiceLost(NsdServiceInfo serviceInfo)
        {
        }

        public void OnStartDiscoveryFailed(string serviceType, NsdFailure errorCode)
        {
            // A failed start leaves the type outstanding, so the other discoveries keep running
            // until that type resolves.
            Core.AppState.Logger.Log(LogType.ERROR, "OnStartDiscoveryFailed " + serviceType + "Errorcode: " + errorCode.ToString(), true);
        }

        public void OnStopDiscoveryFailed(string serviceType, NsdFailure errorCode)
        {
            Core.AppState.Logger.Log(Constants.NSD, "OnStopDiscoveryFailed " + serviceType + "Errorcode: " + errorCode.ToString(), true, Constants.NSD);
        }
    }

    /// <summary>
    /// The listener of one service type's discovery: hands each of its calls to the manager.
    /// </summary>
    public class LorririaDiscoveryListener : Java.Lang.Object, Android.Net.Nsd.NsdManager.IDiscoveryListener
    {
        private MvxDroidNetworkConnectionManager _nwm;

        public LorririaDiscoveryListener(MvxDroidNetworkConnectionManager nwm)
        {
            _nwm = nwm;
        }

        public void OnDiscoveryStarted(string serviceType) => _nwm.OnDiscoveryStarted(serviceType);

        public void OnDiscoveryStopped(string serviceType) => _nwm.OnDiscoveryStopped(serviceType);

        public void OnServiceFound(NsdServiceInfo serviceInfo) => _nwm.OnServiceFound(serviceInfo);

        public void OnServiceLost(NsdServiceInfo serviceInfo) => _nwm.OnServiceLost(serviceInfo);

        public void OnStartDiscoveryFailed(string serviceType, NsdFailure errorCode) => _nwm.OnStartDiscoveryFailed(serviceType, errorCode);

        public void OnStopDiscoveryFailed(string serviceType, NsdFailure errorCode) => _nwm.OnStopDiscoveryFailed(serviceType, errorCode);
    }

    /// <summary>
    /// Turns each resolved service into a NetworkAddressData of host address, port, type and name
    /// and hands it to the manager.
    /// </summary>
    public class LorririaResolveListener : Java.Lang.Object, Android.Net.Nsd.NsdManager.IResolveListener
    {
        private MvxDroidNetworkConnectionManager _nwm;

        public LorririaResolveListener(MvxDroidNetworkConnectionManager nwm)
        {
            _nwm = nwm;
        }

        /// <summary>
        /// A failed resolve adds nothing, so its type stays outstanding unless another device of
        /// that type resolves.
        /// </summary>
        public void OnResolveFailed(NsdServiceInfo serviceInfo, NsdFailure errorCode)
        {
        }

        public void OnServiceResolved(NsdServiceInfo serviceInfo)
        {
            // HostAddress is the textual IP address, the form ConnectSocket accepts as its server
            // string.
            var nad = new NetworkAddressData(serviceInfo.Host.HostAddress, serviceInfo.Port, serviceInfo.ServiceType, serviceInfo.ServiceName);
            _nwm.AddNewNetworkAddressData(nad);
        }
    }
}
