/*
 * Loads service areas from a binary buffer: an int count followed by each area's own serialized
 * data. It then reorders them so that areas contained in others come before their containers, and
 * keeps a reversed copy of that order. Lookups by number, the combined bounds and number-based
 * filtering all use the front-to-back order. Changed is raised after each completed load, and
 * SerializeOne writes nothing.
 */
using System.Runtime.CompilerServices;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration.Interfaces;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class ServiceAreaManager : IConfigPacket, IServiceAreaManager
    {
        /// <summary>
        /// Both arrays hold the same vector objects in opposite order. Only DeserializeOne rebuilds
        /// both, so the setters leave consistency to the caller.
        /// </summary>
        protected IServiceAreaVector[] _frontToBackServiceAreaVectors = Array.Empty<IServiceAreaVector>();
        protected IServiceAreaVector[] _backToFrontServiceAreaVectors = Array.Empty<IServiceAreaVector>();

        public ServiceAreaManager()
        {
        }

        public ServiceAreaManager(byte[] data)
        {
            Parse(data);
        }

        public void Parse(byte[] buffer)
        {
            using (var stream = new MemoryStream(buffer))
            {
                DeserializeOne(stream);
            }
        }

        public void SerializeOne(Stream stream)
        {
        }

        public void DeserializeOne(Stream stream)
        {
            // A failed count read throws before either array is touched.
            int areaCount = 0;
            if (!BinarySerializer.Deserialize(ref areaCount, stream))
            {
                throw new Exception("ServiceAreas Module expected Area Count");
            }

            // The array is a ServiceAreaVector[], so CreateServiceAreaVector overrides must return
            // ServiceAreaVector instances. Otherwise array covariance makes the store throw
            // ArrayTypeMismatchException; the Clone cast and the Bounds loop rely on this too.
            _frontToBackServiceAreaVectors = new ServiceAreaVector[areaCount];
            for (int i = 0; i < areaCount; ++i)
            {
                _frontToBackServiceAreaVectors[i] = CreateServiceAreaVector();
            }
            for (int i = 0; i < areaCount; ++i)
            {
                // Each vector consumes its own part of the stream in turn, so their order must
                // match the serialized order.
                _frontToBackServiceAreaVectors[i].DeserializeOne(stream);
            }

            //Original area list not sorted in geometric proximity order.
            //We shuffle areas near top to the front of the list to provide some work around that heuristic.
            SortFrontToBack(_frontToBackServiceAreaVectors);

            // Clone is shallow, so both orders share the same vector instances.
            _backToFrontServiceAreaVectors = (ServiceAreaVector[])_frontToBackServiceAreaVectors.Clone();
            Array.Reverse(_backToFrontServiceAreaVectors, 0, _backToFrontServiceAreaVectors.Length);

            // Raised only after both arrays are ready, so handlers see a consistent pair.
            Changed?.Invoke(this);
        }

        private void SortFrontToBack(IServiceAreaVector[] ServiceAreaVectors)
        {
            // For smaller ServiceAreaVectors to be hit-tested before larger ServiceAreaVectors.
            // For example, an Airport ServiceAreaVector may be smaller than the Zone ServiceAreaVector it's contained within.

            for (int i = ServiceAreaVectors.Length - 1; i >= 0; --i)
            {
                var child = ServiceAreaVectors[i];
                for (var j = 0; j < i; ++j)
                {
                    var container = ServiceAreaVectors[j];
                    if (container.Contains(child))
                    {
                        ServiceAreaVectors[i] = container;
                        ServiceAreaVectors[j] = child;
                        break;
                    }
                }
            }
        }

        public virtual IServiceAreaVector CreateServiceAreaVector()
        {
            return new ServiceAreaVector(this);
        }

        public WorldRect Bounds
        {
            get
            {
                // With no areas the result stays (0,0,0,0). An empty running rectangle is replaced
                // rather than unioned, so an area with empty bounds does not anchor the union at
                // the origin.
                var bounds = new WorldRect(0, 0, 0, 0);
                foreach (ServiceAreaVector ServiceAreaVector in _frontToBackServiceAreaVectors)
                {
                    if (bounds.IsEmpty)
                    {
                        bounds = ServiceAreaVector.Bounds;
                    }
                    else
                    {
                        bounds = WorldRect.Union(bounds, ServiceAreaVector.Bounds);
                    }
                }
                return bounds;
            }
        }

        /// <summary>
        /// A linear search that returns the first match in front-to-back order, or null.
        /// </summary>
        public IServiceAreaVector? this[short areaNumber] => _frontToBackServiceAreaVectors.FirstOrDefault(x => x.Number == areaNumber);

        /// <summary>
        /// The int is truncated to short, so 65537 looks up area 1.
        /// </summary>
        public IServiceAreaVector? this[int areaNumber] => this[(short)areaNumber];

        /// <summary>
        /// The result follows front-to-back order, not the order of the requested numbers, and
        /// numbers with no area are ignored.
        /// </summary>
        public IServiceAreaVector[] GetServiceAreas(short[] areas)
            => _frontToBackServiceAreaVectors.Where(x => areas.Contains(x.Number)).ToArray();

        public IServiceAreaVector[] FrontToBackAreas
        {
            get => _frontToBackServiceAreaVectors;
            set { _frontToBackServiceAreaVectors = value; }
        }

        public IServiceAreaVector[] BackToFrontAreas
        {
            get => _backToFrontServiceAreaVectors;
            set { _backToFrontServiceAreaVectors = value; }
        }

        public delegate void ChangeEvent(IServiceAreaManager serviceAreaManager);
        public event IServiceAreaManager.ChangeEvent? Changed;
    }
}
