/*
 * Callback that receives a context and an index and writes two PointI values through ref
 * parameters.
 */
namespace TaxiTabletUniversal.Core
{
	public delegate void VectorSupply(object context, int index, ref PointI ptA, ref PointI ptB);
}
