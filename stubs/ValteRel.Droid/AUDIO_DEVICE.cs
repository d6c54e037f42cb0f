// Stand-in for the ValteRel.Droid VoIP SDK (not served here): only the members this project calls.
namespace ValteRel;

/// <summary>An audio route; the project names the type only.</summary>
public enum AUDIO_DEVICE
{
}
