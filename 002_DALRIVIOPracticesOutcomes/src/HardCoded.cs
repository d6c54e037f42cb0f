namespace DALRIVIO.Practices.Outcomes;

/// <summary>
/// Fixed strings shared by the translation code.
/// </summary>
internal static class HardCoded
{
    /// <summary>
    /// Note: This is in DALRIVIO.Practices, and has to be just right so that DALRIVIO.Outcomes.Api
    /// can magically substitute in that message on upgrade.
    /// </summary>
    public const string RedactedTopLevelMessage = "An internal error occurred";
}
