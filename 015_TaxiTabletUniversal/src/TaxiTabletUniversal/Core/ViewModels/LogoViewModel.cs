/*
 * Backs a status page that shows the open page count and process memory in rounded millions of
 * bytes. It refreshes all bindings whenever the vehicle status changes.
 */
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ViewModels
{
	public class LogoViewModel : BasePageViewModel
	{
		public bool IsVersionNumberVisible { get; set; } = false;

		/// <summary>
		/// Static, so every LogoViewModel instance shares the same figures.
		/// </summary>
		private static decimal _ProcessMemoryLimit;
		private static decimal _ProcessMemoryInUse;

		public int OpenPages => AppState.Vehicle.OpenPages;

		public decimal ProcessMemoryLimit
		{
			get { return _ProcessMemoryLimit; }
			set
			{
				// Divides by one million and rounds using decimal's default to-even rule:
				// 2,500,000 gives 2.5, which rounds to 2.
				_ProcessMemoryLimit = Math.Round(value / 1000000);
				RaisePropertyChanged(() => ProcessMemoryLimit);
				// OpenPages is refreshed along with the limit because nothing else in this class
				// notifies it.
				RaisePropertyChanged(() => OpenPages);
			}
		}

		public decimal ProcessMemoryInUse
		{
			get { return _ProcessMemoryInUse; }
			set
			{
				_ProcessMemoryInUse = Math.Round(value / 1000000);
				RaisePropertyChanged(() => ProcessMemoryInUse);
			}
		}

		public LogoViewModel() : base()
		{
			UpdateTime();
		}

		public override void Prepare()
		{
			base.Prepare();
		}

		public override void ViewDestroy(bool viewFinishing = true)
		{
			base.ViewDestroy(viewFinishing);
		}

		protected override void VehicleState_VehicleStatusChanged(object sender, ClientProtocol.VehicleStatusFlag vehicleStatus)
		{
			base.VehicleState_VehicleStatusChanged(sender, vehicleStatus);
			// Vehicle status changes trigger a full refresh, which also picks up the current
			// OpenPages value.
			RaiseAllPropertiesChanged();
		}
	}
}
