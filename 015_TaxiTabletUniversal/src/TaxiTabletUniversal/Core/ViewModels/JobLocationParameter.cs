/*
 * Pairs a job number with a leg index as one value.
 */
namespace TaxiTabletUniversal.Core.ViewModels;

public struct JobLocationParameter
{
	public ulong JobNumber { get; set; }

	public int JobLegIndex { get; set; }
}
