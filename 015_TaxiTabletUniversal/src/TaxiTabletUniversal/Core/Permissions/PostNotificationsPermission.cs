/*
 * Notification posting permission that wraps the MAUI PostNotifications permission directly, so
 * initialization always succeeds.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class PostNotificationsPermission : Permission
    {
        public PostNotificationsPermission() : base()
        {
        }

        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {
            implementation = new PostNotifications();
            return (implementation != null);
        }
    }
}
