/*
 * Base view model for ad hoc forms that creates an empty AdHocFormRequest for subclasses to fill
 * and hands uploads to the injected IAdHocFormManagement.
 */
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol.AdHoc;
using TaxiTabletUniversal.Core.Systems;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Models.Demmand;
using TaxiTabletUniversal.Shared.EntitiesJonathan;
using static TaxiTabletUniversal.Core.ViewModels.FormViewModel;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public abstract class MF_FormViewModel : ViewModelBase
    {
        protected readonly IAdHocFormManagement adHocFormManagement;

        public MF_FormViewModel(IMvxNavigationService navigationService, IAdHocFormManagement adHocFormManagement)
        {
            AdHocFormRequest = new AdHocFormRequest();
            this.adHocFormManagement = adHocFormManagement;
        }

        protected AdHocFormRequest AdHocFormRequest;

        /// <summary>
        /// Awaits UploadAdHocForm for the given driver and request and returns its
        /// AdHocTransMessage; the request passed in does not have to be the AdHocFormRequest field.
        /// </summary>
        protected async Task<AdHocTransMessage> AddAdHocForm(string driverId, AdHocFormRequest request)
        {
            return await adHocFormManagement.UploadAdHocForm(driverId,  request);
        }

    }
}
