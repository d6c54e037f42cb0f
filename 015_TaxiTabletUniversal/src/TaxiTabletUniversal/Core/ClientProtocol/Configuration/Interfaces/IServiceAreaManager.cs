namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.Interfaces
{
    /// <summary>
    /// Holds the service areas and raises Changed when the set of areas changes.
    /// </summary>
    public interface IServiceAreaManager
    {
        event ChangeEvent Changed;

        /// <summary>
        /// The short and int indexers both look an area up by its number.
        /// </summary>
        IServiceAreaVector this[short areaNumber] { get; }

        IServiceAreaVector this[int areaNumber] { get; }

        /// <summary>
        /// The same areas held in two draw or test orders.
        /// </summary>
        IServiceAreaVector[] FrontToBackAreas { get; set; }

        IServiceAreaVector[] BackToFrontAreas { get; set; }

        WorldRect Bounds { get; }

        void SerializeOne(System.IO.Stream stream);
        void DeserializeOne(System.IO.Stream stream);
        IServiceAreaVector[] GetServiceAreas(short[] areas);

        /// <summary>
        /// Create an instance of an IServiceAreaVector.  Necessary to ensure the ServiceAreaManager property of the vector is properly set.
        /// </summary>
        /// <returns>A new IServiceAreaVector</returns>
        IServiceAreaVector CreateServiceAreaVector();

        /// <summary>
        /// The delegate type for Changed. It receives the manager that changed.
        /// </summary>
        public delegate void ChangeEvent(IServiceAreaManager serviceAreaManager);
    }
}
