/*
 * A device entry that always reports itself as configured, connected and having device info. Its
 * information command throws an exception to simulate an app crash.
 */
using System;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO
{
    public class MockCrashCreater : Device, IDisposable
    {
        #region Constructor

        public MockCrashCreater()
        {
        }

        #endregion

        #region IDisposeable

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
       
        #region Device

        public override DeviceRole DeviceRoles => DeviceRole.None;
        public override string DeviceName => "Mock Crash Creater";
        public bool IsDisposing { get; private set; }
        public bool IsDisposed { get; private set; }
        public override bool HasDeviceInfo => true;
        public override bool IsConfigured => true;
        public override bool IsConnected => true;
        /// <summary>
        /// The getter builds a new command on each access. Running the command throws at once, and
        /// nothing here catches the exception.
        /// </summary>
        public override ICommand ShowInformationCommand => new MvxCommand(() =>
        {
            throw new Exception("This is simulated DriverApp runtime crash exception");
        });

        #endregion
    }
}
