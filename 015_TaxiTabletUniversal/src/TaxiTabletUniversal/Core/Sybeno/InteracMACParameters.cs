/*
 * Holds the key values and expected MAC for an Interac transaction, and builds the text a MAC is
 * computed over. The static encoders join transaction fields with single spaces and Base64-encode
 * the UTF-8 bytes. When TransArmor is on, they move the PAN out of the signed text into a ':PAN:'
 * prefix.
 */
using System;
using System.Text;
using TaxiTabletUniversal.Core;

namespace TaxiTabletUniversal.Core.Sybeno;

public class InteracMACParameters
{   
    private string _ExpectedCalculatedMACValue = null;

    public string TMAC { get; set; }
    public string TKME { get; set; }
    public string TKPE { get; set; }
    public string CheckDigit { get; set; }
    public string ExpectedMACValue { 
        get { return _ExpectedCalculatedMACValue; } 
        set 
        {
            // Only the first 8 characters are kept, so a 16-character value is stored as its first
            // 8. Null and shorter values are stored unchanged.
            if(value != null && value.Length > 8)
            {
                _ExpectedCalculatedMACValue = value.Substring(0, 8);
            } 
            else
            {
                _ExpectedCalculatedMACValue = value;
            }
        }
    }

    public bool HasTMAC => !string.IsNullOrWhiteSpace(TMAC);
    public bool HasTKME => !string.IsNullOrWhiteSpace(TKME);
    public bool HasTKPE => !string.IsNullOrWhiteSpace(TKPE);
    public bool HasCheckDigit => !string.IsNullOrWhiteSpace(CheckDigit);
    public bool HasExpectedMACValue => !string.IsNullOrWhiteSpace(ExpectedMACValue);
    /// <summary>
    /// True only when all five values are non-blank, so a whitespace-only field counts as missing.
    /// </summary>
    public bool HasAllKeyValues => HasTMAC && HasTKME && HasTKPE && HasCheckDigit && HasExpectedMACValue;

    public string KeyLog => $"TMAC: {TMAC}, TKME: {TKME}, TKPE: {TKPE}, CheckDigit: {CheckDigit}, ExpectedMACValue: {ExpectedMACValue}";

    /// <summary>
    /// The cent value is zero-padded to 12 digits, for example 1234 becomes 000000001234.
    /// </summary>
    public static string MAC_TotalPayment(decimal totalPayment) => 
        Money.DecimalToCents(totalPayment, AppState.CurrentCulture)
            .ToString("D12");

    public static string Encode80xMACData(bool isTransArmorEnabled, string PAN, string processingCode, decimal decimalTotal, string stanNumber, string rrn)
    {
        var totalPayment = MAC_TotalPayment(decimalTotal);
        // With TransArmor on, the PAN field is empty but is still joined, so the signed text
        // starts with a space.
        var primaryAccountNumber = isTransArmorEnabled ? "" : PAN;
        var dataToEncode = isTransArmorEnabled ? $":{PAN}:" : "";
        var dataToSign = string.Join(" ", [
            primaryAccountNumber, 
            processingCode, 
            totalPayment, 
            stanNumber, rrn]);
        // The Base64 text goes after any ':PAN:' prefix, which stays unencoded.
        dataToEncode += Convert.ToBase64String(Encoding.UTF8.GetBytes(dataToSign));
        return dataToEncode;
    }

    public static string Encode81xMACData(bool isTransArmorEnabled, string PAN, string processingCode, decimal decimalTotal, string stanNumber, string rrn, string responseCode, string TMAC, string TKME, string TKPE)
    {
        var totalPayment = MAC_TotalPayment(decimalTotal);
        var primaryAccountNumber = isTransArmorEnabled ? "" : PAN;
        var dataToEncode = isTransArmorEnabled ? $":{PAN}:" : "";
        string dataToSign = string.Join(" ", [
            primaryAccountNumber, 
            processingCode, 
            totalPayment, 
            stanNumber, 
            rrn, 
            responseCode]);
        // Each key is appended only when non-blank, in the fixed order TMAC, TKME, TKPE, so an
        // absent key adds no extra space.
        if (!string.IsNullOrWhiteSpace(TMAC))
        {
            dataToSign = $"{dataToSign} {TMAC}";
        }
        if (!string.IsNullOrWhiteSpace(TKME))
        {
            dataToSign = $"{dataToSign} {TKME}";
        }
        if (!string.IsNullOrWhiteSpace(TKPE))
        {
            dataToSign = $"{dataToSign} {TKPE}";
        }

        dataToEncode += Convert.ToBase64String(Encoding.UTF8.GetBytes(dataToSign));
        return dataToEncode;
    }
}
