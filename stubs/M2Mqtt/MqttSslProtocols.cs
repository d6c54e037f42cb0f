// Stand-in for M2Mqtt (not served here): only the members this project calls.
namespace uPLibrary.Networking.M2Mqtt;

public enum MqttSslProtocols
{
    None,
    SSLv3,
    TLSv1_0,
    TLSv1_1,
    TLSv1_2
}
