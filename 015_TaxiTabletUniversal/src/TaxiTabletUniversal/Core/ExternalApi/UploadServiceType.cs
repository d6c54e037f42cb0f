/*
 * Kinds of upload service, with NotImplemented = 0 as the default value.
 */
namespace TaxiTabletUniversal.Core.ExternalApi;

public enum UploadServiceType
{
    NotImplemented = 0,
    MelbeMexUploadCameraImage = 1,
    MelbeMexUploadSignature = 2,
    DefectReport = 3,
    DefectReportImage = 4,
    OdometerReport = 5
}
