using System.Text;
using Sybeno.RBA.SDK;
using Sybeno.RBA.SDK.Message;

namespace TaxiTabletUniversal.Tests.Devices;

public class SybenoRbaFramingTests
{
    private static byte[] Frame(string body)
    {
        var bytes = new List<byte> { 0x02 };
        byte lrc = 0;
        foreach (var b in Encoding.ASCII.GetBytes(body).Append((byte)0x03))
        {
            bytes.Add(b);
            lrc ^= b;
        }
        bytes.Add(lrc);
        return bytes.ToArray();
    }

    [Fact]
    public void NumericInputRequestIsFramedAndTheTerminalsAnswerParsed()
    {
        var gen = new FrameGenerator();
        gen.Push(new x21_NumericInput.Request { DisplayCharacter = '*', MinimumInputLength = 0, MaximumInputLength = 6, Prompt = "262" });
        Assert.Equal(Frame("21.*0006262"), gen.FrameBytes);

        var registry = new MessageRegistry<IRBAResponse>();
        registry.Register<x21_NumericInput.Response>();
        BaseMessage? parsed = null;
        var parser = new FrameParser();
        parser.OnMessage += (identifier, data, raw) =>
        {
            Assert.True(MessageRegistry<IRBAResponse>.FindByIdentifier(registry, ref identifier, out var type));
            parsed = (BaseMessage)Activator.CreateInstance(type)!;
            parsed.InitializeFromBytes(data[^identifier.Length..]);
        };
        var frame = Frame("21.01234");
        parser.Add(frame, frame.Length);

        var response = Assert.IsType<x21_NumericInput.Response>(parsed);
        Assert.Equal(x21_NumericInput.Response.ExitTypeEnum.EnterPressed, response.ExitType);
        Assert.Equal("1234", response.InputData);
    }

    [Fact]
    public void BadChecksumIsAnErrorAndAckNakAreReported()
    {
        var parser = new FrameParser();
        var events = new List<string>();
        parser.OnMessage += (id, data, raw) => events.Add("message");
        parser.OnError += e => events.Add("error");
        parser.OnResponse += ok => events.Add(ok ? "ack" : "nak");
        var frame = Frame("11.00");
        frame[^1] ^= 0xFF;
        var input = frame.Concat(new byte[] { 0x06, 0x15 }).ToArray();
        parser.Add(input, input.Length);
        Assert.Equal(new[] { "error", "ack", "nak" }, events);
    }

    [Fact]
    public void FieldsAreSplitAtTheSeparators()
    {
        var response = new Configuration.x61_Read.Response();
        response.InitializeFromBytes(Encoding.ASCII.GetBytes("27\u001d0001\u001d1\u001c8\u001d0002\u001d0"));
        Assert.Equal(Configuration.StatusEnum.Successful, response.Status);
        Assert.Equal(2, response.Configs.Count);
        var config = response.Configs[0];
        Assert.Equal(("7", "0001", "1"), (config.GroupNumber, config.IndexNumber, config.Param));
    }

    [Fact]
    public async Task AnAckThatComesAfterTheResendLeavesTheNextMessageQueuedToBeSent()
    {
        var link = new TestLink();
        using var terminal = new Terminal(link);
        terminal.Queue(new x21_NumericInput.Request { DisplayCharacter = '*', MinimumInputLength = 0, MaximumInputLength = 6, Prompt = "262" });
        string[] Sent() { lock (link.Sent) return link.Sent.Select(x => Encoding.ASCII.GetString(x[1..^2])).ToArray(); }

        // The terminal acknowledges the status request only after the app's 4 s wait, so both sends of it are acknowledged.
        for (var i = 0; i < 100 && Sent().Count(x => x.StartsWith("11.")) < 2; i++)
            await Task.Delay(100);
        link.Feed([0x06, 0x06]);
        for (var i = 0; i < 30 && !Sent().Contains("21.*0006262"); i++)
            await Task.Delay(100);

        Assert.Contains("21.*0006262", Sent());
    }

    [Fact]
    public async Task DisposingTheTerminalReleasesACallerWaitingToSendItsRequest()
    {
        var terminal = new Terminal(new TestLink());
        // The terminal never acknowledges the status request sent at start, so the request waits for the queue to empty.
        var waiting = Task.Run(() => { terminal.RequestAsync<x07_UnitData.Response>(new x07_UnitData.Request(), 1000); });
        await Task.Delay(200);
        Assert.False(waiting.IsCompleted);

        terminal.Dispose();
        await waiting.WaitAsync(TimeSpan.FromSeconds(5));
    }
}
