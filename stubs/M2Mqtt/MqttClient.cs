// Stand-in for M2Mqtt (not served here): only the members this project calls.
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt;

/// <summary>
/// An MQTT 3.1.1 client over plain TCP: connects with a clean session and no keep-alive,
/// subscribes, and raises MqttMsgPublishReceived for each message the broker publishes,
/// acknowledging it at its QoS level.
/// </summary>
public class MqttClient
{
    public delegate void MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e);

    public delegate void ConnectionClosedEventHandler(object sender, EventArgs e);

    readonly string _host;
    readonly int _port;
    readonly object _writeLock = new();
    TcpClient? _tcp;
    NetworkStream? _stream;
    ushort _packetId;

    /// <summary>
    /// The secure flag, certificates and SSL protocol are ignored here, so the stub always connects
    /// over plain TCP; M2Mqtt opens a TLS stream when secure is true.
    /// </summary>
    public MqttClient(string brokerHostName, int brokerPort, bool secure, X509Certificate? caCert, X509Certificate? clientCert, MqttSslProtocols sslProtocol)
    {
        _host = brokerHostName;
        _port = brokerPort;
    }

    public event MqttMsgPublishEventHandler? MqttMsgPublishReceived;

    public event ConnectionClosedEventHandler? ConnectionClosed;

    public bool IsConnected { get; private set; }

    /// <summary>Returns the broker's CONNACK return code (0: accepted).</summary>
    public byte Connect(string clientId)
    {
        _tcp = new TcpClient(_host, _port);
        _stream = _tcp.GetStream();
        var body = new List<byte>();
        AddString(body, "MQTT");
        // Keep-alive is sent as zero and no PINGREQ is ever sent; M2Mqtt's Connect(clientId) asks
        // for a 60-second keep-alive and pings the broker itself.
        body.AddRange(new byte[] { 4, 0x02, 0, 0 });
        AddString(body, clientId);
        Send(0x10, body);

        var (type, ack) = ReadPacket();
        byte returnCode = type == 0x20 && ack.Length == 2 ? ack[1] : (byte)0xFF;
        IsConnected = returnCode == 0;
        if (IsConnected)
            new Thread(ReceiveLoop) { IsBackground = true, Name = "MqttReceive" }.Start();
        return returnCode;
    }

    /// <summary>Returns the SUBSCRIBE packet identifier.</summary>
    public ushort Subscribe(string[] topics, byte[] qosLevels)
    {
        ushort id = ++_packetId;
        var body = new List<byte> { (byte)(id >> 8), (byte)id };
        for (int i = 0; i < topics.Length; i++)
        {
            AddString(body, topics[i]);
            body.Add(qosLevels[i]);
        }
        Send(0x82, body);
        return id;
    }

    /// <summary>Returns whether a connection was open to close.</summary>
    public bool Disconnect()
    {
        bool wasConnected = IsConnected;
        if (wasConnected)
            Send(0xE0, new List<byte>());
        Close();
        return wasConnected;
    }

    void ReceiveLoop()
    {
        try
        {
            while (IsConnected)
            {
                var (type, body) = ReadPacket();
                if ((type & 0xF0) == 0x30)
                {
                    int qos = (type >> 1) & 3;
                    int topicLength = (body[0] << 8) | body[1];
                    string topic = Encoding.UTF8.GetString(body, 2, topicLength);
                    int offset = 2 + topicLength;
                    if (qos > 0)
                    {
                        Send(qos == 1 ? (byte)0x40 : (byte)0x50, new List<byte> { body[offset], body[offset + 1] });
                        offset += 2;
                    }
                    MqttMsgPublishReceived?.Invoke(this, new MqttMsgPublishEventArgs(topic, body[offset..], (byte)qos));
                }
                else if (type == 0x62)
                {
                    Send(0x70, new List<byte> { body[0], body[1] });
                }
            }
        }
        catch (Exception) when (IsConnected)
        {
            Close();
            ConnectionClosed?.Invoke(this, EventArgs.Empty);
        }
        catch (Exception)
        {
        }
    }

    (byte Type, byte[] Body) ReadPacket()
    {
        int type = ReadByte();
        int length = 0, multiplier = 1, digit;
        do
        {
            digit = ReadByte();
            length += (digit & 0x7F) * multiplier;
            multiplier *= 128;
        } while ((digit & 0x80) != 0);
        var body = new byte[length];
        _stream!.ReadExactly(body);
        return ((byte)type, body);
    }

    int ReadByte()
    {
        int b = _stream!.ReadByte();
        return b < 0 ? throw new IOException("Connection closed by the broker") : b;
    }

    void Send(byte header, List<byte> body)
    {
        var packet = new List<byte> { header };
        int length = body.Count;
        do
        {
            byte digit = (byte)(length % 128);
            length /= 128;
            packet.Add(length > 0 ? (byte)(digit | 0x80) : digit);
        } while (length > 0);
        packet.AddRange(body);
        lock (_writeLock)
            _stream!.Write(packet.ToArray());
    }

    static void AddString(List<byte> body, string value)
    {
        var bytes = Encoding.UTF8.GetBytes(value);
        body.Add((byte)(bytes.Length >> 8));
        body.Add((byte)bytes.Length);
        body.AddRange(bytes);
    }

    void Close()
    {
        IsConnected = false;
        _tcp?.Close();
    }
}
