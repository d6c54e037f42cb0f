/*
 * Microphone permission that wraps the MAUI Microphone permission directly, so initialization
 * always succeeds.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class MicrophonePermission : Permission
    {
        public MicrophonePermission() : base()
        {
        }

        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {
            implementation = new Microphone();
            return (implementation != null);
        }
    }
}
