/*
 * Uploads a driver's camera image or signature together with the current position, and each call
 * returns an APIResultData wrapping the matching upload result.
 */
using System.Threading.Tasks;

namespace TaxiTabletUniversal.Core.ExternalApi;

public interface IMTDataUploadService
{
   Task<APIResultData<UploadCameraImageResult>> UploadCameraImageAsync(string driverID, ImageFile uploadFileImage, LocationDetails currentPosition);
   Task<APIResultData<UploadImageSignatureResult>> UploadSignatureAsync(string driverID, ImageFile uploadFileImage, LocationDetails currentPosition);

   
   
}
