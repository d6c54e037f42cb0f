using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// Sets the driver's destination response (NextG only).
    /// </summary>
    /// <seealso cref="Core.ClientProtocol.Payload.DriverDestinationRecord"/>
    /// <seealso cref="Core.ClientProtocol.Payload.SetDriverDestinationRequest"/>
    public class SetDriverDestinationResponse : BaseCompressionPacket
    {
        #region Contruction

        /// <summary>
        /// Create a response
        /// </summary>
        public SetDriverDestinationResponse()
        {
        }


        #endregion

        #region Properties

        private ContentFlags _contentFlags;
        private UInt16 _expiryTimeMinutes;
        private string _text = "";

        /// <summary>
        /// Gets the destination text (adjacent streets hint).
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
        }

        /// <summary>
        /// Gets the expiry time in minutes.
        /// </summary>
        public int ExpiryTimeMinutes
        {
            get { return _expiryTimeMinutes; }
        }

        /// <summary>
        /// Determines if text is present in the response.
        /// </summary>
        public bool IsTextPresent
        {
            get { return (_contentFlags & ContentFlags.TextPresent) != 0; }
        }

        /// <summary>
        /// Determines if the expiry time is specified in the response.
        /// </summary>
        public bool IsExpiryTimePresent
        {
            get { return (_contentFlags & ContentFlags.ExpiryTimePresent) != 0; }
        }

        /// <summary>
        /// Determines if the driver did not specify a destination and so the currently active one has been cleared.
        /// </summary>
        public bool IsDestinationCleared
        {
            get
            {
                // The low two bits hold one of three destination states, so the three checks are
                // mutually exclusive. Value 3 matches none.
                return (_contentFlags & ContentFlags.DestinationMask) == ContentFlags.DestinationCleared;
            }
        }

        /// <summary>
        /// Dertermines if the destination has been set (The driver is outside the local destination distance)
        /// </summary>
        public bool IsDestinationSet
        {
            get
            {
                return (_contentFlags & ContentFlags.DestinationMask) == ContentFlags.DestinationSet;
            }
        }

        /// <summary>
        /// Dertermines if the destination is a local destination (Within the local destination distance from the destination location)
        /// </summary>
        public bool IsLocalDestinationSet
        {
            get
            {
                return (_contentFlags & ContentFlags.DestinationMask) == ContentFlags.LocalDestinationSet;
            }
        }

        #endregion

        #region methods


        public void Parse(byte[] sourceBytes)
        {
            int offset = 0;

            ReadBigEndianMoreFlag(sourceBytes, ref offset, out int flags);
            _contentFlags = (ContentFlags)flags;

            if (IsTextPresent)
            {
                // The text always decodes with city 1, whatever the packet's city.
                _text = DecompressText(1, sourceBytes, ref offset);
            }

            if (IsExpiryTimePresent)
            {
                // The expiry is read after the text, so it depends on the text's decoded length
                // moving the offset.
                ReadBigEndian(sourceBytes, ref offset, out _expiryTimeMinutes);
            }
        }
        #endregion



        [Flags]
        public enum ContentFlags
        {
            /// <summary>
            /// Zero is a valid state, not "no flags", so always test through DestinationMask.
            /// </summary>
            DestinationCleared = 0,
            DestinationSet = 1,
            LocalDestinationSet = 2,
            DestinationMask = 3,
            TextPresent = 4,
            ExpiryTimePresent = 8
        }

    }
}
