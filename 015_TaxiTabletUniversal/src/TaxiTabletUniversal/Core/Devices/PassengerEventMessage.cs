/*
 * Parses a passenger-event meter message whose payload, taken by CommandString from byte 6 onward,
 * is text split into '|'-separated fields, each tagged by its first letter. Every property
 * re-reads and re-splits CommandString on each access. It returns the text after the tag of the
 * first matching field, or an empty string or NotSet if none matches. For example, a payload
 * "C12|I34|T1" gives KelaId "12", TripId "34" and PassengerOnBoard.
 */
using System;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// A Message from the meter with possible passenger events and details regarding the journey, e.g. booking number.
    /// </summary>
    public class PassengerEventMessage : BaseMegTaxMeterMessage
    {
        // Fields are separated by '|' and identified by their first character (C, I, T, D). Passenger event is optional.
        public string KelaId
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    var arr = CommandString.Split('|');
                    // The first field with a leading C wins; later fields with the same letter are
                    // ignored.
                    foreach(var s in arr)
                    {
                        if (s.StartsWith("C"))
                        {
                            return s.Substring(1);
                        }
                    }
                }
                return string.Empty;
             }
        }
        public string TripId
        {
            get
            {
                if (CommandString != null && CommandString.Length > 0)
                {
                    var arr = CommandString.Split('|');
                    foreach (var s in arr)
                    {
                        if (s.StartsWith("I"))
                        {
                            return s.Substring(1);
                        }
                    }
                }
                return string.Empty;
            }
        }
        public string EventDateString
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    var arr = CommandString.Split('|');
                    foreach (var s in arr)
                    {
                        if (s.StartsWith("D"))
                        {
                            return s.Substring(1);
                        }
                    }
                }
                return string.Empty;
            }
        }
        public PassengerEventType PassEventType
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    var arr = CommandString.Split('|');
                    foreach (var s in arr)
                    {
                        // Only the values 1, 2 and 3 map to an event. Any other value after T,
                        // such as "T4", falls through and the loop keeps scanning, ending at
                        // NotSet if no later T field matches.
                        if (s.StartsWith("T"))
                        {
                            if (s.Substring(1) == "1")
                            {
                                return PassengerEventType.PassengerOnBoard;
                            }
                            else if (s.Substring(1) == "2")
                            {
                                return PassengerEventType.PassengerDropped;
                            }
                            else if (s.Substring(1) == "3")
                            {
                                return PassengerEventType.PassengerNoShow;
                            }
                        }
                    }
                }
                return PassengerEventType.NotSet;

            }
        }

        public string CommandString
        {
            get
            {

                if (MessageData.Length > 6)
                {
                    // Copies MessageLength - 8 bytes starting at offset 6, so a MessageLength of
                    // 20 gives 12 bytes, offsets 6 to 17.
                    var bookingNumberBytes = new byte[MessageLength - 8];
                    Buffer.BlockCopy(MessageData, 6, bookingNumberBytes, 0, MessageLength-8);
                    return ToAscci(bookingNumberBytes);
                }
                return string.Empty;
            }
        }
        
        public PassengerEventMessage(byte[] data) : base(data)
        {
        }
    }
}
