// Stand-in for the ValteRel.Droid VoIP SDK (not served here): only the members this project calls.
namespace ValteRel;

/// <summary>The direction of a media stream; the project names the type only.</summary>
public enum DIRECTION_MODE
{
}
