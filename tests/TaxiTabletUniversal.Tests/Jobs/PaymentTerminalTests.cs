using System.Text;
using Sybeno.RBA.SDK;
using Sybeno.RBA.SDK.Message;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Payment terminals (N5): the Sybeno RBA driver's request and answer over the serial link.</summary>
public class PaymentTerminalTests
{
    [Fact]
    public async Task Request_refused_once_is_sent_again_and_the_terminals_answer_returned()
    {
        var link = new TerminalLink();
        using var terminal = new Terminal(link);

        var answer = await terminal.RequestAsync<x29_GetVariable.Response>(new x29_GetVariable.Request { VariableId = 398 }, 10000);

        Assert.Equal((x29_GetVariable.Response.StatusEnum.Successful, 398, "LANE 7"), (answer.Status, answer.VariableId, answer.Value));
        Assert.Equal(2, link.GetVariableRequests);
        Assert.True(terminal.Connected);
    }

    /// <summary>The terminal's end of the serial link: it refuses the first get-variable request (NAK), and acknowledges and answers the next.</summary>
    private sealed class TerminalLink : ITxRx
    {
        public int GetVariableRequests;

        public bool IsConnected => true;

        public IOConnectionHandler ConnectionHandler { get; set; } = null!;

        public IOErrorHandler ErrorHandler { get; set; } = null!;

        public IORxHandler RxHandler { get; set; } = null!;

        public void TxBytes(byte[] data, byte channel, WriteType writeType)
        {
            if (data[0] != 0x02)
                return; // the driver's ACK of our answer
            if (!Encoding.ASCII.GetString(data).Contains("29.") || ++GetVariableRequests > 1)
                RxHandler(this, [0x06], 0);
            else
                RxHandler(this, [0x15], 0);
            if (GetVariableRequests == 2)
            {
                var gen = new FrameGenerator();
                gen.Push(new x29_GetVariable.Response { Status = x29_GetVariable.Response.StatusEnum.Successful, VariableId = 398, Value = "LANE 7" });
                RxHandler(this, gen.FrameBytes, 0);
            }
        }

        public void Dispose()
        {
        }
    }
}
