using System;
using System.Text;
using System.Text.RegularExpressions;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices
{
    public class POSPrinterCardeader : POSPrinter, IPaymentDevice
    {
        public POSPrinterCardeader()
        {
            _DeviceRoles |= DeviceRole.CardReader;
        }

        public POSPrinterCardeader(int charactersPerLine, bool useZ064)
            : base(charactersPerLine, useZ064)
        {
            _DeviceRoles |= DeviceRole.CardReader;
        }

        protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out string message)
        {
            // This is a byte count from startIndex, not an absolute index.
            var endIndex = stopIndex - startIndex;
            message = Encoding.UTF8.GetString(buffer, startIndex, endIndex);
            // Track data starts with '%' or ';'. Anything else, or data without a trailing '\r',
            // returns false so that more bytes can arrive.
            if (message.StartsWith("%") || message.StartsWith(";"))
            {
                // Swipe card reader data identifier
                if (message.EndsWith("\r")) // Check if it's a complete message
                {
                    string cleanMessage;
                    // There has been examples that card data contain a canned '?' string !
                    var pos = message.Split('?');
                    // With one '?' the track is the first part. With two, the first part is taken
                    // as the leading track and the second is used. Any other count leaves an empty
                    // message.
                    if (pos.Length == 2)
                    {
                        // We only need the first part, which also contain the ';' char
                        cleanMessage = pos[0];
                    }
                    else if (pos.Length == 3)
                    {
                        // We only need the second part, which also contain the ';' char
                        // In fact, the ';' part is included in the first element due to split operator, which is ignored in this case
                        cleanMessage = pos[1];
                    }
                    else
                    {
                        cleanMessage = "";
                    }

                    // Remove the '%' and the ' ' from the message
                    cleanMessage = cleanMessage.Trim(new[] { '%', '\r', ' ' });

                    string[] track2 = cleanMessage.Split('=');

                    // Make sure it looks like a credit or debit card
                    if (track2.Length == 2 && track2[1].Length >= 4)
                    {
                        // Keeps only the digits, which drops the start sentinel and any other
                        // stray characters.
                        var cardNumber = Regex.Replace(track2[0], "[^0-9]", "");

                        // There are cases the expiry data is missing, then we fallback here to have a default
                        int expiryYear;
                        if (!int.TryParse(track2[1].Substring(0, 2), out expiryYear))
                        {
                            // Non-numeric YY falls back to 99, and a non-numeric MM falls back to
                            // 1.
                            expiryYear = 99;
                        }

                        int expiryMonth;
                        if (!int.TryParse(track2[1].Substring(2, 2), out expiryMonth))
                        {
                            expiryMonth = 1;
                        }


                        // Restore the leading ';' and trailing '?' of the track2 data
                        if (!cleanMessage.StartsWith(";"))
                        {
                            cleanMessage = ";" + cleanMessage;
                        }

                        if (!cleanMessage.EndsWith("?"))
                        {
                            cleanMessage += "?";
                        }

                        var cardDetails = new CreditCardPaymentDetails
                        {
                            Track2Data = cleanMessage,
                            CardNumber = cardNumber,
                            ExpiryYear = expiryYear,
                            ExpiryMonth = expiryMonth,
                            EntryMethod = CreditCardPaymentDetails.EntryMethodType.MSR
                        };

                        // The result is not awaited, so this parse does not wait for the job to
                        // update.
                        AppState.Jobs.SetPendingCreditCardOnCurrentJobAsync(cardDetails, true).DoNotAwait();
                    }

                    // The whole complete message is consumed even when it did not parse as a card,
                    // so bad swipes are discarded.
                    startIndex += endIndex;
                    return true;
                }
            }

            return false;
        }
    }
}
