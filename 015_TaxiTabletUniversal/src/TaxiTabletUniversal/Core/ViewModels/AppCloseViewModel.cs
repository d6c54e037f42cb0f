namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Screen of the activity shown while the app closes (after its location service stops).
    /// </summary>
    public class AppCloseViewModel : BaseViewModel
    {
        public string StoppingText => AppState.Language.Stopping_Driver_app;
    }
}
