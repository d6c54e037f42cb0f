/*
 * Class that implements ISaveImage and declares no members of its own.
 */
namespace TaxiTabletUniversal.Core.Images
{
 public   class SaveImage: ISaveImage
 {
 }
}
