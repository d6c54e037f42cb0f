/*
 * Backs the VoIP call panel, showing or hiding call controls as the VoIP client reports call
 * state. Prepare subscribes to the client's VoipUpdate and ViewDestroy unsubscribes, so the two
 * stay paired and a destroyed view model stops receiving updates. Both do nothing when no client
 * is available. HideVoipDialog passes a hide request straight to the client.
 */
using TaxiTabletUniversal.Core;
using MvvmCross.ViewModels;
using System.Windows.Input;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
	public class VoipCallViewModel : BasePageViewModel
    {
        private bool _CallControlsVisible = false;
        public bool CallControlsVisible
        {
            get { return _CallControlsVisible; }
            set
            {
                // PropertyChanged is raised only on a real change, so repeated updates with the
                // same visibility cause no view refresh.
                if (_CallControlsVisible != value)
                {
                    _CallControlsVisible = value;
                    RaisePropertyChanged(() => CallControlsVisible);
                }
            }
        }


        public VoipCallViewModel()
        {

        }

        public override void Prepare()
        {
            base.Prepare();
            if (AppState.NativeSystem.TryGetVoipClient(out Plugins.IVoipClient client))
            {
                client.VoipUpdate += VoipClient_VoipUpdate;
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            if (AppState.NativeSystem.TryGetVoipClient(out Plugins.IVoipClient client))
            {
                client.VoipUpdate -= VoipClient_VoipUpdate;
            }
        }

        private void VoipClient_VoipUpdate(object sender, Plugins.CurrentCallState callState)
        {
            // Updates that arrive while the call is silent or in alarm are skipped, so the
            // controls keep their last visibility in those states.
            if (callState.IsSilent == false && callState.InAlarm == false)
            {
                CallControlsVisible = callState.IsVoipDialogVisible;
            }
        }

        public ICommand HangupCommand
        {
            get => new MvxCommand(() => { });
        }
        public ICommand ToggleMicrophoneMute
        {
            get => new MvxCommand(() => { });
        }
        public ICommand ToggleSpeaker
        {
            get => new MvxCommand(() => { });
        }
        public ICommand ToggleSpeakerMute
        {
            get => new MvxCommand(() => { });
        }

        public ICommand HideVoipDialog
        {
            get => new MvxCommand(() =>
            {
                // Does nothing when the platform offers no VoIP client.
                if (AppState.NativeSystem.TryGetVoipClient(out Plugins.IVoipClient client))
                {
                    client.HideVoipDialog(true, false, false, null);
                }
            });
        }
    }
}
