/*
 * Holds a destination point and a polygon outline around it in MIF coordinates, either built
 * locally from the vehicle's current position or parsed from bytes, and written back out in the
 * same layout by ToStream and ToByte. Both constructors and Parse end by caching the outline's
 * extents. BoundingRectangleContainsPoint can then reject a point cheaply before ContainsPoint
 * runs the full polygon test, which pulls edges one at a time through VectorSupply. The local
 * constructor reads shared AppState for the current location and the area's minimum distance.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core;

public class DriverDestinationRecord : BasePacket
{
    private MIF[] _OutlineMIFs;

    private int _MinX;

    private int _MinY;

    private int _MaxX;

    private int _MaxY;

    public ushort AreaNumber { get; private set; }

    public MIF DestinationMIF { get; private set; }

    public ReadOnlySpan<MIF> OutlineMIFs => _OutlineMIFs;

    public DriverDestinationRecord()
    {
        DestinationMIF = default(MIF);
        _OutlineMIFs = Array.Empty<MIF>();
    }

    /// <summary>
    /// Vertex 0 is the vehicle's current position. The other five lie on a circle around the
    /// destination whose radius is half the current-to-destination distance, but never below the
    /// area minimum. For example, a distance of 4000 with a minimum of 1500 gives a radius of 2000,
    /// while a distance of 2000 gives 1500.
    /// </summary>
    public DriverDestinationRecord(ushort areaNumber, PointI destinationPoint, PointF refLatLon, PointI multLatLon)
    {
        AreaNumber = areaNumber;
        DestinationMIF = new MIF(destinationPoint.X, destinationPoint.Y, refLatLon, multLatLon);
        _OutlineMIFs = new MIF[6];
        _OutlineMIFs[0] = AppState.Location.Current.Mif;
        PolarCoordinate polarCoordinate = PolarCoordinate.Subtract(_OutlineMIFs[0].ToPointI(), destinationPoint);
        int driverDestinationMinimumDistance_m = AppState.Vehicle.GetDriverDestinationMinimumDistance_m(areaNumber);
        PolarCoordinate polarCoordinate2 = new PolarCoordinate(polarCoordinate.Theta, Math.Max(polarCoordinate.Radius / 2.0, (double)driverDestinationMinimumDistance_m));
        // Six slots give a step of 2π/6, so each generated vertex is 60 degrees past the previous
        // one.
        double num = Math.PI * 2.0 / (double)_OutlineMIFs.Length;
        for (int i = 1; i < _OutlineMIFs.Length; i++)
        {
            // Theta advances before each use, so vertex 1 is already one step past the starting
            // angle.
            polarCoordinate2.Theta += num;
            PointI pointI = PolarCoordinate.Add(destinationPoint, polarCoordinate2);
            _OutlineMIFs[i] = new MIF(pointI.X, pointI.Y, refLatLon, multLatLon);
        }
        ComputeBoundingRectangle();
    }

    /// <summary>
    /// Reads the destination, a single count byte, that many outline locations, and then an area
    /// number only if bytes remain. When no bytes remain, AreaNumber keeps its previous value.
    /// </summary>
    public void Parse(byte[] sourceBytes, ref int byteIndex)
    {
        DestinationMIF = ScaledMIFReader.ReadLocation(sourceBytes, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        byte b = sourceBytes[byteIndex++];
        _OutlineMIFs = new MIF[b];
        for (int i = 0; i < b; i++)
        {
            _OutlineMIFs[i] = ScaledMIFReader.ReadLocation(sourceBytes, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        }
        if (byteIndex < sourceBytes.Length)
        {
            ReadBigEndian(sourceBytes, ref byteIndex, out ushort value);
            AreaNumber = value;
        }
        // A count byte of zero gives an all-zero bounding rectangle, which contains no point.
        ComputeBoundingRectangle();
    }

    public void Parse(byte[] sourceBytes)
    {
        int byteIndex = 0;
        Parse(sourceBytes, ref byteIndex);
    }

    /// <summary>
    /// Always writes the area number, and writes the outline count as one byte to match what Parse
    /// reads.
    /// </summary>
    public void ToStream(Stream stream)
    {
        ScaledMIFWriter.WriteLocation(stream, DestinationMIF, AllowUnscaledMIF);
        WriteBigEndian(stream, (byte)_OutlineMIFs.Length);
        for (int i = 0; i < _OutlineMIFs.Length; i++)
        {
            ScaledMIFWriter.WriteLocation(stream, _OutlineMIFs[i], AllowUnscaledMIF);
        }
        WriteBigEndian(stream, AreaNumber);
    }

    public byte[] ToByte()
    {
        using MemoryStream memoryStream = new MemoryStream();
        ToStream(memoryStream);
        return memoryStream.ToArray();
    }

    /// <summary>
    /// Edge index joins vertex index to the next one, and the modulo wraps the last vertex back to
    /// the first so the polygon is closed.
    /// </summary>
    public void VectorSupply(object? context, int index, ref PointI ptA, ref PointI ptB)
    {
        ptA = _OutlineMIFs[index].ToPointI();
        ptB = _OutlineMIFs[(index + 1) % _OutlineMIFs.Length].ToPointI();
    }

    public IEnumerable<LatLon> GetVerticies()
    {
        return _OutlineMIFs.Select((MIF x) => x.ToLatLon());
    }

    public bool ContainsPoint(MIF mif)
    {
        return Vector.IsInside(mif.ToPointI(), _OutlineMIFs.Length, this, VectorSupply);
    }

    /// <summary>
    /// The comparisons are strict, so a point lying exactly on the rectangle's edge counts as
    /// outside.
    /// </summary>
    public bool BoundingRectangleContainsPoint(MIF mif)
    {
        if (mif.X > _MinX && mif.X < _MaxX && mif.Y > _MinY)
        {
            return mif.Y < _MaxY;
        }
        return false;
    }

    private void ComputeBoundingRectangle()
    {
        // DefaultIfEmpty makes Min and Max return 0 on an empty outline instead of throwing.
        _MinX = _OutlineMIFs.Select((MIF mif) => mif.X).DefaultIfEmpty().Min();
        _MaxX = _OutlineMIFs.Select((MIF mif) => mif.X).DefaultIfEmpty().Max();
        _MinY = _OutlineMIFs.Select((MIF mif) => mif.Y).DefaultIfEmpty().Min();
        _MaxY = _OutlineMIFs.Select((MIF mif) => mif.Y).DefaultIfEmpty().Max();
    }
}
