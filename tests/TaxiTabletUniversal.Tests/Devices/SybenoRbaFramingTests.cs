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
}
