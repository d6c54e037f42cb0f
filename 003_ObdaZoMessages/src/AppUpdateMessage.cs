/*
 * Carries an app update's package name, error text and result, which defaults to Available.
 */
using QuasaTo.Framework.Enums;

namespace ObdaZo.Messages;

public record AppUpdateMessage
{
    public string PackageName { get; init; } = "";
    public string ErrorMessage { get; init; } = "";
    public AppUpdateResult Result { get; init; } = AppUpdateResult.Available;
}
