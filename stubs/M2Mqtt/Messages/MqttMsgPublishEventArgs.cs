// Stand-in for M2Mqtt (not served here): only the members this project calls.
namespace uPLibrary.Networking.M2Mqtt.Messages;

public class MqttMsgPublishEventArgs : EventArgs
{
    public MqttMsgPublishEventArgs(string topic, byte[] message, byte qosLevel)
    {
        Topic = topic;
        Message = message;
        QosLevel = qosLevel;
    }

    public string Topic { get; }

    public byte[] Message { get; }

    public byte QosLevel { get; }
}
