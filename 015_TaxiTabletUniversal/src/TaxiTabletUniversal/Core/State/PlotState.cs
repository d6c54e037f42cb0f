using System.Diagnostics.CodeAnalysis;
using MelbeMex.Transport.Application.GlobalVariables;
using MelbeMex.Utility;
using TaxiTabletUniversal.Core.Messages;
using TaxiTabletUniversal.Core.Messages.DataChange;

namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// Holds no state yet; the private constructor keeps Instance the only object.
    /// </summary>
    public sealed class PlotState
    {
        public static PlotState Instance { get; } = new PlotState();
        private PlotState() { }
    }
}
