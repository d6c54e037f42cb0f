/*
 * One shared instance reachable only through Instance; the class defines no other members.
 */
using System.Diagnostics.CodeAnalysis;

namespace TaxiTabletUniversal.Core.State
{
    public sealed class PlotState
    {
        public static PlotState Instance { get; } = new PlotState();
        private PlotState() { }
    }
}
