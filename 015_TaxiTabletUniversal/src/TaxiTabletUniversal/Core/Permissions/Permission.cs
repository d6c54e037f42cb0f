using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Core.Permissions
{
    /// <summary>
    /// One permission the app needs, wrapping the platform's BasePermission that the subclass
    /// supplies. Status is the last one read or requested; a permission without an implementation
    /// (no plug-in registered) stays Unknown and never asks the driver.
    /// </summary>
    public abstract class Permission
    {
        private readonly BasePermission? _Implementation;

        protected Permission()
        {
            if (TryInitializeImplementation(out var implementation))
                _Implementation = implementation;
        }

        /// <summary>
        /// Supplies the platform permission; false when this platform has none.
        /// </summary>
        protected abstract bool TryInitializeImplementation(out BasePermission? implementation);

        public bool IsAvailable => _Implementation != null;

        public PermissionStatus Status { get; private set; } = PermissionStatus.Unknown;

        public bool IsGranted => Status == PermissionStatus.Granted;

        /// <summary>
        /// The driver has to act (grant it) before the app can work as set up.
        /// </summary>
        public virtual bool IsUserActionRequired => IsAvailable && !IsGranted;

        /// <summary>
        /// Reads the status from the platform and keeps it.
        /// </summary>
        public async Task<PermissionStatus> CheckStatusAsync()
        {
            if (_Implementation != null)
                Status = await _Implementation.CheckStatusAsync();
            return Status;
        }

        /// <summary>
        /// Asks the platform for the permission and keeps the answer.
        /// </summary>
        public async Task<PermissionStatus> RequestAsync()
        {
            if (_Implementation != null)
                Status = await _Implementation.RequestAsync();
            return Status;
        }

        public bool ShouldShowRationale() => _Implementation?.ShouldShowRationale() ?? false;

        /// <summary>
        /// Requests the permission unless granted; when it is still not granted the driver is told
        /// why it is needed (title and message). Returns whether it is granted.
        /// </summary>
        public async Task<bool> TryRequestPermissionAsync(string title, string message)
        {
            if (!IsGranted && IsAvailable)
            {
                await RequestAsync();
                if (!IsGranted)
                    AppState.Messages.DisplayImmediateNotification(title, message);
            }
            return IsGranted;
        }
    }
}
