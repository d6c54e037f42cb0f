/*
 * Decodes an alarm message in which a variable-length flag word decides which optional parts
 * follow: a one-byte voice channel, a null-terminated phone number and a VoIP registration block.
 * Parse reads them in that order through one shared index, and the overload that takes the index
 * by reference lets a caller start mid-buffer and carry on past this payload. The VoIP user field
 * can also carry an auth user after a "|" separator.
 */
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class AlarmMessage : BasePacket
    {
        [Flags]
        private enum AlarmFlags : uint
        {
            CovertVoiceChannelPresent = 0x1,
            IncludesPhoneNumber = 0x2,
            SimCardSelectionSim1 = 0x4,
            SimCardSelectionSim2 = 0x8,
            AnswerNextRing = 0x10,
            IncludesVoipRegistration = 0x20,
        }

        private AlarmFlags _Flags;

        /// <summary>
        /// The enum is backed by uint, so a masked value greater than zero means the bit is set.
        /// </summary>
        public bool CovertVoiceChannelPresent => (_Flags & AlarmFlags.CovertVoiceChannelPresent) > 0;
        public bool IncludesPhoneNumber => (_Flags & AlarmFlags.IncludesPhoneNumber) > 0;
        public bool IncludesVoipRegistration => (_Flags & AlarmFlags.IncludesVoipRegistration) > 0;
        public ushort VoiceChannel { get; private set; }
        public string PhoneNumber { get; private set; } = "";
        public string VoipDomain { get; private set; } = "";
        public string VoipUser { get; private set; } = "";
        public string VoipPwd { get; private set; } = "";
        public string VoipAuthUser { get; private set; } = "";
        public bool IsCancel { get; set; }

        public AlarmMessage()
        {
        }

        public void Parse(byte[] sourceBytes)
        {
            var byteIndex = 0;
            Parse(sourceBytes, ref byteIndex);
        }

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            ReadBigEndianMoreFlag(sourceBytes, ref byteIndex, out var flags);
            _Flags = (AlarmFlags)flags;

            if (CovertVoiceChannelPresent)
                VoiceChannel = sourceBytes[byteIndex++];

            if (IncludesPhoneNumber)
            {
                var phoneNumber = new NullTerminatedText();
                phoneNumber.Parse(sourceBytes, ref byteIndex);
                PhoneNumber = phoneNumber.Text;
            }

            if (IncludesVoipRegistration)
            {
                // first two bytes not used
                byteIndex += 2;

                // One NullTerminatedText object is reused; each Parse replaces its Text and moves
                // the index past the terminator, so domain, user and password must be read in this
                // order.
                var ntt = new NullTerminatedText();
                ntt.Parse(sourceBytes, ref byteIndex);
                VoipDomain = ntt.Text;

                ntt.Parse(sourceBytes, ref byteIndex);
                VoipUser = ntt.Text;

                VoipAuthUser = "";
                // A user of "u1|a1" becomes VoipUser "u1" and VoipAuthUser "a1"; any segments
                // after the second are dropped, and without "|" the auth user stays "".
                if (VoipUser.Contains("|"))
                {
                    var entries = VoipUser.Split('|');
                    VoipUser = entries[0];
                    if (entries.Length > 1)
                        VoipAuthUser = entries[1];
                }

                ntt.Parse(sourceBytes, ref byteIndex);
                VoipPwd = ntt.Text;
            }
        }
    }
}
