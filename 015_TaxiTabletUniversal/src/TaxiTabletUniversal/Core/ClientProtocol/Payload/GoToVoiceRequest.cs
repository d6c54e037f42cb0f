using System;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// GoToVoice request payload
    /// </summary>
    public class GoToVoiceRequest : BaseCompressionPacket
    {
        #region Public Enums
        /// <summary>
        /// First byte of the payload; bit 0x80 announces a MoreFlags field after the phone number.
        /// </summary>
        [Flags]
        enum Flag
        {
            /// <summary>
            /// Value 1
            /// </summary>
            EavesDrop = 0x01,

            /// <summary>
            /// Value 2
            /// </summary>
            ForceCarToQuery = 0x02,

            /// <summary>
            /// Value 4
            /// </summary>
            OnHold = 0x04,

            /// <summary>
            /// Value 8
            /// </summary>
            TypePmrGPRS = 0x08,

            /// <summary>
            /// Value 64
            /// </summary>
            AnswerNextRing = 0x40,

            /// <summary>
            /// Value 128
            /// </summary>
            MoreFlagPresent = 0x80
        }

        /// <summary>
        /// Flags of "more" additional features/variables that could be available.
        /// </summary>
        [Flags]
        enum MoreFlag
        {
            /// <summary>
            /// This feature indicates that the server is to expect a slightly larger packet than normal with the required
            /// additional fields of VoIP domain, VoIP account, and VoIP password.
            /// </summary>
            IncludesVoIPRegistration = 0x01
        }

        /// <summary>
        /// Values are wire codes, not consecutive; 10 to 13 are not named here and still cast
        /// through unchanged.
        /// </summary>
        public enum ReasonType
        {
            Danger = 1,
			Worried = 2,
			NoJob   = 3,
			JobQuery = 4,
			Recall = 5,
			FareOnRank = 6,
			EFTPOS = 7,
			Breakdown = 8,
			Other = 9,
			CustomerCall = 14
		}

        #endregion

        #region Private Fields

        private Flag _flag;

        public ReasonType _Reason;

        MoreFlag _moreFlag;

        private string _PhoneNumber = "";
        private string _VoIPDomain = "";
        private string _VoIPUser = "";
        private string _VoIPPassword = "";
        private string _VoIPAuthUser = "";

        #endregion

        #region Constructors

        public GoToVoiceRequest()
            : base()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// eav - Should the destination be forced to eavesdrop if current job exists?
        /// </summary>
        public bool IsEavesDrop
        {
            get
            {
                return (_flag & Flag.EavesDrop) == Flag.EavesDrop;
            }
        }

        /// <summary>
        /// wco - Should we force the current job to contact Control?
        /// </summary>
        public bool IsForceCarToQuery
        {
            get
            {
                return (_flag & Flag.ForceCarToQuery) == Flag.ForceCarToQuery;
            }
        }

        /// <summary>
        /// Is it a VoIP request?
        /// </summary>
        public bool IsOnHold
        {
            get
            {
                return (_flag & Flag.OnHold) == Flag.OnHold;
            }
        }

        /// <summary>
        /// Is it a PMR GPRS request?
        /// </summary>
        public bool IsTypePmrGPRS
        {
            get
            {
                return (_flag & Flag.TypePmrGPRS) == Flag.TypePmrGPRS;
            }
        }

        /// <summary>
        /// =1 then answer at next ring
        /// </summary>
        public bool IsAnswerNextRing
        {
            get
            {
                return (_flag & Flag.AnswerNextRing) == Flag.AnswerNextRing;
            }
        }

        /// <summary>
        /// Indication that another flag is present with the message.
        /// </summary>
        public bool IsMoreFlagPresent
        {
            get
            {
                return (_flag & Flag.MoreFlagPresent) == Flag.MoreFlagPresent;
            }
        }
        #endregion

        /// <summary>
        /// Does it include the VoIP registration information.
        /// Use this flag to extract the VoIP domain, username, and password correctly.
        /// </summary>
        public bool HasVoipDetails
        {
            get
            {
                return (_moreFlag & MoreFlag.IncludesVoIPRegistration) == MoreFlag.IncludesVoIPRegistration;
            }
        }

        /// <summary>
        /// The reason number of the goto request based on the current configuration.
        /// </summary>
        public ReasonType Reason
        {
            get
            {
                return _Reason;
            }
        }

        /// <summary>
        /// The full reason description based on the current configuration.
        /// </summary>
        public string ReasonDescription
        {
            get
            {
                string reasonWanted = "";
                // Text comes from configuration by reason code; an unknown code gives an empty
                // string.
                if (AppState.ConfigModules.QuerySettings.TryGetQueryReason((int)Reason, out QueryReason queryReason))
                {
                    reasonWanted = queryReason.MessageText;
                }
                return reasonWanted;
            }
        }

        /// <summary>
        /// The phone number to go to voice, before filtering and processing.
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                return _PhoneNumber;
            }
        }

        /// <summary>
        /// VoIP domain
        /// </summary>
        public string VoIPDomain
        {
            get
            {
                return _VoIPDomain;
            }
        }

        /// <summary>
        /// VoIP username
        /// </summary>
        public string VoIPUser
        {
            get
            {
                return _VoIPUser;
            }
        }

        /// <summary>
        /// VoIP auth username
        /// </summary>
        public string VoIPAuthUser
        {
            get
            {
                return _VoIPAuthUser;
            }
        }

        /// <summary>
        /// VoIP password
        /// </summary>
        public string VoIPPassword
        {
            get
            {
                return _VoIPPassword;
            }
        }

        #region Protocol
        /// <summary>
        /// Process the byte array into the payload object parameters.
        /// </summary>
        /// <param name="data">
        /// The byte array (sent as a payload of a tablet client protocol message)
        /// </param>
        public void Parse(byte[] data)
        {
            int index = 0;

            this._flag = (Flag)data[index++];
            this._Reason = (ReasonType)data[index++];

            // A one-byte pause flag is present only when neither OnHold nor TypePmrGPRS is set; it
            // is skipped, not stored.
            if (!IsOnHold && !IsTypePmrGPRS)
            {
                // Pause flag
                index++;
            }

            NullTerminatedText text = new NullTerminatedText();
            text.Parse(data, ref index);
            _PhoneNumber = text.Text;

            if(IsMoreFlagPresent)
            {
                MoreFlags moreFlags = new MoreFlags();
                moreFlags.Parse(data, ref index);
                _moreFlag = (MoreFlag)moreFlags.ToUInt32();

                if (HasVoipDetails)
                {
                    // Two-byte big-endian length of the VoIP block that follows.
                    UInt16 remainingLength = (UInt16)(data[index++] << 8 | data[index++]);

                    // To process, we need at least 3 null-terminated strings, equalling 3 bytes.
                    if (remainingLength >= 3)
                    {
                        text = new NullTerminatedText();
                        text.Parse(data, ref index);
                        _VoIPDomain = text.Text;

                        text = new NullTerminatedText();
                        text.Parse(data, ref index);
                        _VoIPUser = text.Text;
                        _VoIPAuthUser = "";
                        
                        // The user field may carry "user|authuser"; text after the first bar
                        // becomes the auth user and any further parts are dropped.
                        if(_VoIPUser.Contains("|"))
                        {
                            string[] splitUsers = _VoIPUser.Split('|');
                            _VoIPUser = splitUsers[0];
                            if (splitUsers.Length > 1)
                            {
                                _VoIPAuthUser = splitUsers[1];
                            }
                        }

                        text = new NullTerminatedText();
                        text.Parse(data, ref index);
                        _VoIPPassword = text.Text;
                    }
                    else
                    {
                        // A block too short for the three strings clears the VoIP bit so
                        // HasVoipDetails reports false and the empty defaults stand.
                        _moreFlag &= ~MoreFlag.IncludesVoIPRegistration;
                    }
                }
            }
        }

        #endregion
    }
}
