using System.Collections.Concurrent;
using System.Globalization;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Tests.Shared;

public class SharedTests
{
    [Fact]
    public void Money_formats_with_the_culture_given_not_the_threads()
    {
        var money = new Money(123456, new CultureInfo("de-DE"));

        Assert.Equal("1.234,56 €", money.ToString());
        Assert.Equal("1234,56", money.ToStringNoCurrencySymbol());
    }

    [Fact]
    public void AESCypher_decrypts_what_an_instance_with_the_same_keys_encrypted()
    {
        var (iv, key) = AESCypher.GenerateNewKeys(AESKeySize.Bits256);

        var cypherText = new AESCypher(AESKeySize.Bits256, key, iv).Encrypt("PIN 4711");

        Assert.NotEqual("PIN 4711", cypherText);
        Assert.Equal("PIN 4711", new AESCypher(AESKeySize.Bits256, key, iv).Decrypt(cypherText));
    }

    [Fact]
    public void Network_IsIPv4_rejects_signed_or_spaced_octets()
    {
        Assert.True(Network.IsIPv4("192.168.1.10"));
        Assert.False(Network.IsIPv4("192.168.+1.10"));
        Assert.False(Network.IsIPv4("192.168.-0.10"));
        Assert.False(Network.IsIPv4("192.168. 1.10"));
        Assert.False(Network.IsIPv4("192.168.256.10"));
    }

    [Fact]
    public void PCLTimer_counts_down_its_ticks_then_stops_and_runs_its_continuation()
    {
        var remaining = new ConcurrentQueue<int>();
        using var done = new ManualResetEventSlim();
        using var timer = new PCLTimer(remaining.Enqueue, done.Set, 20, 3);

        timer.Start();

        Assert.True(done.Wait(TimeSpan.FromSeconds(5)));
        Assert.Equal(new[] { 2, 1, 0 }, remaining);
        Assert.False(timer.IsRunning);
    }
}
