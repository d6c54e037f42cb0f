/*
 * Decodes a list of straight-line fences from a big-endian binary payload and tests whether a
 * segment crosses any of them. The payload is a 32-bit fence count followed by four signed 32-bit
 * values per fence: start X, start Y, end X, end Y.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class FenceFile : IConfigPacket
    {
        /// <summary>
        /// Each tuple entry holds the start and end positions of a single fence
        /// </summary>
        public (PointI start, PointI end)[] Fences { get; private set; } = [];

        public FenceFile()
        {
        }
        
        public FenceFile(byte[] data)
        {
            Parse(data);
        }

        public void Parse(byte[] bytes)
        {
            int index = 0;

            // Big-endian assembly: bytes 00 00 00 02 give 2 fences, which need 32 more bytes. A
            // payload shorter than four bytes throws IndexOutOfRangeException.
            int numberOfFences = (bytes[index++] << 24);
            numberOfFences |= (bytes[index++] << 16);
            numberOfFences |= (bytes[index++] << 8);
            numberOfFences |= bytes[index++];

            // each fence is two points of two 32-bit values (16 bytes)
            if (numberOfFences > (bytes.Length - index) / 16)
                throw new ArgumentException("Fence count exceeds the available fence data", nameof(bytes));

            // A count with the top bit set is negative; it passes the size check above and leaves
            // Fences unchanged.
            if (numberOfFences >= 0)
            {
                Fences = new (PointI start, PointI end)[numberOfFences];
            }
            
            // start of fences
            for (int i = 0; i < numberOfFences; i++)
            {
                //first point
                int pointX = (bytes[index++] << 24);
                pointX |= (bytes[index++] << 16);
                pointX |= (bytes[index++] << 8);
                pointX |= bytes[index++];

                int pointY = (bytes[index++] << 24);
                pointY |= (bytes[index++] << 16);
                pointY |= (bytes[index++] << 8);
                pointY |= bytes[index++];

                // second point
                int pointX1 = (bytes[index++] << 24);
                pointX1 |= (bytes[index++] << 16);
                pointX1 |= (bytes[index++] << 8);
                pointX1 |= bytes[index++];

                int pointY1 = (bytes[index++] << 24);
                pointY1 |= (bytes[index++] << 16);
                pointY1 |= (bytes[index++] << 8);
                pointY1 |= bytes[index++];
                
                Fences[i] = (new PointI(pointX, pointY), new PointI(pointX1, pointY1));
            }
        }
                
        public bool IntesectsFence(PointI point0, PointI point1)
        {
            // Returns true on the first fence that Vector.Intersect reports as crossed; with no
            // fences, the answer is false.
            foreach (var fence in Fences)
            {
                if (Vector.Intersect(fence.start, fence.end, point0, point1))
                {
                    return true;
                }
            }
            return false;
        }
        
    }
}
