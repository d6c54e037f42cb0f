/*
 * Wraps an MQTT client for server messages. CreateClient connects without TLS and subscribes to
 * one topic. Incoming publishes are decoded as ASCII and raised with their topic through
 * ReceivedFromServer, and connection changes are reported through Connected and ConnectionLost.
 * The client exists only from a successful create until ShutdownConnection or a closed connection.
 */
using System;
using System.Text;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using TaxiTabletUniversal.Core;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidMachineToMachineTT : IMachineToMachineTT
    {
        public event EventHandler Connected;
        public event EventHandler ConnectionLost;
        public event EventHandler<(string topic, string originalJson)> ReceivedFromServer;

        private MqttClient _client;

        public MvxDroidMachineToMachineTT() { }

        /// <summary>
        /// A client is built only when none exists, and later calls just report the current state.
        /// The subscription uses QoS level 2. Any exception drops the client, so the next call
        /// builds a new one, and raises ConnectionLost.
        /// </summary>
        public void CreateClient(string server, string clientId, int port, string topic)
        {
            try
            {
                if (_client == null)
                {
                    string serverAddress = server + ":" + port.ToString();
                    _client = new MqttClient(server, port, false, null, null, MqttSslProtocols.None);
                    _client.MqttMsgPublishReceived += _client_MqttMsgPublishReceived;

                    string id = clientId;
                    _ = _client.Connect(id);

                    _ = _client.Subscribe(new string[] { topic }, new byte[] { 2 });
                }

                if (_client.IsConnected)
                {
                    Connected?.Invoke(this, null);
                    // Detaching before attaching keeps repeated calls from stacking the handler.
                    _client.ConnectionClosed -= _client_ConnectionClosed;
                    _client.ConnectionClosed += _client_ConnectionClosed;
                }
                else
                {
                    ConnectionLost?.Invoke(this, null);
                }
            }
            catch (Exception) { _client = null; ConnectionLost?.Invoke(this, null); }
        }

        /// <summary>
        /// A closed connection discards the client, so the next CreateClient reconnects from
        /// scratch.
        /// </summary>
        private void _client_ConnectionClosed(object sender, EventArgs e)
        {
            ShutdownConnection();
            ConnectionLost?.Invoke(this, null);
        }

        private void _client_MqttMsgPublishReceived(object sender, MqttMsgPublishEventArgs received)
        {
            ReceivedFromServer?.Invoke(this, (received.Topic, Encoding.ASCII.GetString(received.Message)));
        }

        public void ShutdownConnection()
        {
            if (_client != null)
            {
                if (_client.IsConnected)
                {
                    _ = _client.Disconnect();
                }
                _client = null;
            }
        }
    }
}
