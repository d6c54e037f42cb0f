namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Base of the vehicle settings modules carried in the vehicle config: each module reads its
	/// own fields in ModuleParse.
	/// </summary>
	public abstract class BaseVehicleSetting : ByteConverter
	{
		/// <summary>
		/// Reads one module of moduleSize bytes starting at byteIndex and leaves the index at the
		/// module's end, so fields a newer server appends are skipped.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			int moduleStart = byteIndex;
			ModuleParse(bytes, ref byteIndex, moduleSize);
			byteIndex = moduleStart + moduleSize;
		}

		protected abstract void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize);
	}
}
