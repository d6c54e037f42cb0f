/*
 * Phone permission that wraps the MAUI Phone permission directly, so initialization always
 * succeeds.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class PhonePermission : Permission
    {
        public PhonePermission() : base()
        {
        }

        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {
            implementation = new Phone();
            return (implementation != null);
        }
    }
}
