// Stand-in for the ValteRel.Droid VoIP SDK (not served here): only the members this project calls.
namespace ValteRel;

/// <summary>The SDK's callbacks to the application.</summary>
public interface IValteRelEvents
{
    void onRegisterSuccess(string statusText, int statusCode, string sipMessage);
}
