/*
 * Dialog shown when another taxi accepted a dispatch ring offer first. It displays three language
 * strings, and closing it calls MainViewModel.InvokeDispatchRingLost(false) instead of navigating
 * directly.
 */
using System.Windows.Input;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
	public class DispatchRingLostViewModel : BaseDialogViewModel
	{
        #region Public Properties

        public string SorryTooSlowText => AppState.Language.Sorry_too_slow;
        public string AnotherTaxiAcceptedText => AppState.Language.Another_taxi_in_your_area_accepted_before_you;
        public string BetterLuckNextTimeText => AppState.Language.Better_luck_next_time;

        #endregion

        public DispatchRingLostViewModel()
		{
        }

		#region Overrides

        public override void Prepare()
        {
            base.Prepare();
		}

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        #endregion

        #region Commands

        /// <summary>
        /// A new command object is created each time this property is read.
        /// </summary>
        public ICommand CloseLoseDialogCommand => new MvxCommand(() =>
        {
			MainViewModel.InvokeDispatchRingLost(false);
        });

        #endregion
    }
}
