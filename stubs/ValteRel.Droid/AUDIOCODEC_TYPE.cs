// Stand-in for the ValteRel.Droid VoIP SDK (not served here): only the members this project calls.
namespace ValteRel;

/// <summary>
/// Audio codecs by RTP payload type: the static ones as RFC 3551 numbers them; the SDK's numbers
/// for the dynamic ones are not known here, so they are numbered from 96 in order.
/// </summary>
public enum AUDIOCODEC_TYPE
{
    AUDIOCODEC_PCMU = 0,
    AUDIOCODEC_GSM = 3,
    AUDIOCODEC_PCMA = 8,
    AUDIOCODEC_G722 = 9,
    AUDIOCODEC_G729 = 18,
    AUDIOCODEC_ILBC = 96,
    AUDIOCODEC_AMR,
    AUDIOCODEC_AMRWB,
    AUDIOCODEC_SPEEX,
    AUDIOCODEC_SPEEXWB,
    AUDIOCODEC_ISACWB,
    AUDIOCODEC_ISACSWB,
    AUDIOCODEC_G7221,
    AUDIOCODEC_OPUS,
    AUDIOCODEC_DTMF
}
