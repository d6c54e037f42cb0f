/*
 * Acts as a printer without hardware. Receipts, job sheets, shift reports and text are formatted
 * by PrintBytesHelper, decoded as UTF-8, cut into lines of the configured width and shown as an
 * immediate in-app notification. Connecting and disconnecting only set or clear IsVerified, which
 * IsSocketConnected reports. The width starts at 32 and can be replaced by a positive
 * CharactersPerLine configuration value, which also rebuilds the helper.
 */
using System.Linq;
using DataMeshGroup.Fusion.Model;
using System.Collections.Immutable;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices;

public class VirtualTextPrinter : IODevice, IPrinter
{
    /// <summary>
    /// Built with the current width, so it is replaced whenever the width changes.
    /// </summary>
    private PrintBytesHelper _PrintHelper;

    public VirtualTextPrinter() : this(32)
    {

    }

    private int _PrinterCharactersPerLine = 32;

    public VirtualTextPrinter(int charactersPerLine) : base(useZ064: false)
    {
        _PrinterCharactersPerLine = charactersPerLine;
        _PrintHelper = new PrintBytesHelper(_PrinterCharactersPerLine, null);
    }

    public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.Nil; 

    public override ITxRx TxRx => null;

    public override bool IsSocketConnected => IsVerified;

    public override DeviceRole DeviceRoles => DeviceRole.Printer;

    public override string DeviceName => @"Virtual Text Printer";


    protected override void ApplyConfigurationParameters()
    {
        base.ApplyConfigurationParameters();

        // Only a positive integer is applied: "40" sets 40 columns, while "0" or "abc" keeps the
        // current width and helper.
        if ((_ConfigurationParameters.TryGetValue(@"CharactersPerLine", out var charactersPerLineStr))
            && (int.TryParse(charactersPerLineStr, out var charactersPerLine))
            && (charactersPerLine > 0))
        {
            _PrinterCharactersPerLine = charactersPerLine;
            _PrintHelper = new PrintBytesHelper(_PrinterCharactersPerLine, null);
        }
    }

    public override ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
    {
        IsVerified = true;
        return ValueTask.CompletedTask;
    }

    public override ValueTask DisconnectActionAsync(bool isManualAction)
    {
        IsVerified = false;
        return ValueTask.CompletedTask;
    }

    public override async Task RefreshDeviceAddressesAsync()
    {
        // Two entries: one with an empty name and address, then the virtual address. The list is
        // published before the 200 ms pause and before the selection is set.
        var bondedDeviceAddresses = new List<TransportLayerAddressData>(2) { new TransportLayerAddressData { Name = @"", Address = @"" }, new TransportLayerAddressData { Name = @"Virtual", Address = VIRTUAL_DUMMY_ADDRESS } };

        BondedDeviceAddresses = bondedDeviceAddresses.ToImmutableList();
        await Task.Delay(200);

        // auto-select the first printer device
        SelectedDeviceAddressData = bondedDeviceAddresses.First();

        CheckConnectionStatusAsync();
    }

    public int PrinterCharactersPerLine
    {
        get { return _PrinterCharactersPerLine; }
    }

    /// <summary>
    /// Returns the helper's text without showing anything.
    /// </summary>
    public string PreviewReceipt(JobData jobData, PaymentDetails paymentDetails,
        bool isDriver,
        int topMargin,
        int bottomMargin)
    {
        return _PrintHelper.PreviewReceipt(jobData, paymentDetails, isDriver, topMargin, bottomMargin);
    }

    public void PrintReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver = false)
    {

        // The helper returns chunks of bytes, which are joined in order before display.
        List<byte> receiptBytes = _PrintHelper.PrepareReceipt(jobData, paymentDetails, isDriver, 1, 1).SelectMany(x => x).ToList();

        Print(receiptBytes);
    }

    public void PrintJobSheet(JobData jobData)
    {
        var jobSheetBytes = _PrintHelper.PrepareJobSheet(jobData, 1, 1).SelectMany(x => x).ToList();

        Print(jobSheetBytes);
    }

    public void PrintShiftReport(LogonEndOfShiftReportType? endOfShiftReportType, ShiftDataExtended shiftData)
    {
        var shiftDataBytes = _PrintHelper.PrepareShiftReport(endOfShiftReportType, shiftData, 1, 1).SelectMany(x => x).ToList();

        Print(shiftDataBytes);
    }

    public void PrintText(string text)
    {

        byte[] printData = _PrintHelper.PrepareText(text, 6).SelectMany(x => x).ToArray();

        Print(printData);
    }

    /// <summary>
    /// Cuts the decoded text into fixed-width pieces by character count and treats any line breaks
    /// in it as ordinary characters. For example, 70 characters at width 32 give (70 + 31) / 32 = 3
    /// lines of 32, 32 and 6 characters. Empty data yields an empty notification.
    /// </summary>
    private void Print(IList<byte> data)
    {
        var allStr = new StringBuilder();
        var str = System.Text.Encoding.UTF8.GetString(data.ToArray());

        for (int i = 0; i < ((str.Length + PrinterCharactersPerLine - 1) / PrinterCharactersPerLine); i++)
        {
            allStr.AppendLine(str.Substring(i * PrinterCharactersPerLine, Math.Min(PrinterCharactersPerLine, str.Length - (i * PrinterCharactersPerLine))));
        }

        AppState.Messages.DisplayImmediateNotification(string.Empty, messageText: allStr.ToString());
    }
}
