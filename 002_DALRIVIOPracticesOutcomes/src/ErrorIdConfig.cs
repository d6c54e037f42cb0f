/*
 * Process-wide settings read by Errors and TranslateToApi on each call; MySystemId stays 0 until
 * assigned.
 */
namespace DALRIVIO.Practices.Outcomes;

using DALRIVIO.Practices.Outcomes.Redaction;

public static class ErrorIdConfig
{
    public static int                  MySystemId;
    public static MessageAudience      MyApiAudience   = MessageAudience.EndUser;
    public static IRedactionPolicy     RedactionPolicy = new LimitToMyAudience();
}
