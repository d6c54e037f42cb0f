/*
 * Lists cover jobs together with a count.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingListResponseData
    {
        /// <summary>
        /// Count is stored separately from the length of the CoverJobs array.
        /// </summary>
        public int Count { get; set; }
        public CoverJob[] CoverJobs { get; set; }
    }
}
