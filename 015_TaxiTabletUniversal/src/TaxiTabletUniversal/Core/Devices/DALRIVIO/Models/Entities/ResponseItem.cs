/*
 * Holds a POS extra response item and a SaleToPOIMessage together.
 */
using DataMeshGroup.Fusion.Model;
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

public class ResponseItem
{
	public PosExtraItem PosExtraResponse { get; set; }
	public SaleToPOIMessage SaleToPOIMessage { get; set; }
}
