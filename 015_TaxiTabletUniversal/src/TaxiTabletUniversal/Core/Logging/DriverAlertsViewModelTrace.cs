/*
 * A TraceMethod whose Name returns TraceName.DriverAlerts, so this trace is identified by that
 * shared constant string.
 */
using DALRIVIO.Practices;
using DALRIVIO.Practices.Resolver;
using TaxiTabletUniversal.Core.Logging.Common;

namespace TaxiTabletUniversal.Core.Logging
{
    internal class DriverAlertsViewModelTrace : TraceMethod
    {
        public DriverAlertsViewModelTrace()
        {}

        public override string Name => TraceName.DriverAlerts;
    }
}
