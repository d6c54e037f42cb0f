/*
 * Loads a packed area-vector file into shared points, boundary index pairs and area polygons,
 * orders the areas so inner ones come before the areas that contain them, and answers lookups by
 * area number and by point. Parse or DeserializeOne reads the binary layout and raises Changed.
 * ConstructAreaVectorData must then run to turn each area into closed latitude/longitude rings and
 * to fill the number-keyed dictionary that TryGetAreaData, the indexers and GetAreas read. Point
 * searches walk FrontToBackAreaVectors and take the first match, so the innermost containing area
 * wins.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration;

public class AreaManager : IConfigPacket
{
  public delegate void ChangeEvent(AreaManager areaManager);

  /// <summary>
  /// Raised at the end of DeserializeOne, after both ordered arrays are rebuilt; the number-keyed
  /// lookups still hold the results of the last ConstructAreaVectorData call at that moment.
  /// </summary>
  public event ChangeEvent? Changed;

  /// <summary>
  /// List sorted from most To Least through Coordinate Transform.
  /// </summary>
  public AreaVector[] FrontToBackAreaVectors { get; private set; } = [];

  /// <summary>
  /// List sorted from Least To Most through coordinate transform.
  /// </summary>
  public AreaVector[] BackToFrontAreas { get; private set; } = [];

  public WorldRect Bounds
  {
    get
    {
      // Starts from a zero rect that reports empty, so the first area's bounds replace it instead
      // of being unioned with the origin; with no areas the zero rect itself is returned.
      WorldRect bounds = new WorldRect(0, 0, 0, 0);

      foreach (AreaVector areaVector in FrontToBackAreaVectors)
      {
        if (bounds.IsEmpty)
        {
          bounds = areaVector.Bounds;
        }
        else
        {
          bounds = WorldRect.Union(bounds, areaVector.Bounds);
        }
      }

      return bounds;
    }
  }

  public Boundary[] Boundaries { get; private set; } = [];

  public PointI[] Points { get; private set; } = [];

  /// <summary>
  /// Keyed by AreaRankNumber and filled only by ConstructAreaVectorData, which clears and refills
  /// it.
  /// </summary>
  private readonly ConcurrentDictionary<short, AreaData> _AreaDataDictionary = new ConcurrentDictionary<short, AreaData>();
  private const string ExtendedAreaSetting_Control_Token = "MTDA";
  /// <summary>
  /// Assigned only when a parsed file carries the extended-settings block; a later parse without
  /// the block leaves the earlier array in place.
  /// </summary>
  private ExtendedAreaSetting[] _ExtendedAreaSettings = [];
  private int _AreaExitThreshold = 0;

  public readonly List<AreaData> FrontToBackAreaData = [];

  public AreaManager()
  {
  }

  public AreaManager(byte[] areaVectorData, PointF refLatLon, PointI multLatLon)
  {
    // Order matters: ConstructAreaVectorData reads the Points and sorted areas that Parse fills.
    Parse(areaVectorData);
    ConstructAreaVectorData(refLatLon, multLatLon);
  }

  private AreaVector CreateAreaVector()
  {
    return new AreaVector(this);
  }

  public void Parse(byte[] areaVectorData)
  {
    using (MemoryStream stream = new MemoryStream(areaVectorData))
    {
      DeserializeOne(stream);
    }
  }

  /// <summary>
  /// Layout is an int vertex count and x,y int pairs, then an int boundary count and index pairs,
  /// then an int area count and each area's own record, then an optional extended-settings block. A
  /// short read throws, and properties already assigned by then keep their new values.
  /// </summary>
  public void DeserializeOne(Stream areaVectorDataStream)
  {
    int count = 0;

    // Deserialize Vertices
    if (!BinarySerializer.Deserialize(ref count, areaVectorDataStream))
    {
      throw new Exception("AreaVectorFile Module expected Vertice Count");
    }

    Points = new PointI[count];

    for (int i = 0; i < count; i++)
    {
      int x = 0;
      int y = 0;

      if (!BinarySerializer.Deserialize(ref x, areaVectorDataStream))
      {
        throw new Exception("AreaVectorFile Module expected X Coord");
      }

      if (!BinarySerializer.Deserialize(ref y, areaVectorDataStream))
      {
        throw new Exception("AreaVectorFile Module expected Y Coord");
      }

      Points[i] = new PointI(x, y);
    }

    // Deserialize Boundaries
    int boundaryCount = 0;

    if (!BinarySerializer.Deserialize(ref boundaryCount, areaVectorDataStream))
    {
      throw new Exception("AreaVectorFile Module expected Boundary Count");
    }

    var boundaries = new Boundary[boundaryCount];
    for (int i = 0; i < boundaryCount; i++)
    {
      int boundaryA = 0;
      int boundaryB = 0;

      if (!BinarySerializer.Deserialize(ref boundaryA, areaVectorDataStream))
      {
        throw new Exception("AreaVectorFile Module expected Boundary A");
      }

      if (!BinarySerializer.Deserialize(ref boundaryB, areaVectorDataStream))
      {
        throw new Exception("AreaVectorFile Module expected Boundary B");
      }

      boundaries[i] = new Boundary(boundaryA, boundaryB);
    }

    Boundaries = boundaries;

    // Deserialize Areas
    int areaCount = 0;

    if (!BinarySerializer.Deserialize(ref areaCount, areaVectorDataStream))
    {
      throw new Exception("AreaVectorFile Module expected Area Count");
    }

    FrontToBackAreaVectors = new AreaVector[areaCount];

    for (int i = 0; i < areaCount; i++)
    {
      FrontToBackAreaVectors[i] = CreateAreaVector();
    }

    for (int i = 0; i < areaCount; i++)
    {
      FrontToBackAreaVectors[i].DeserializeOne(areaVectorDataStream);
    }

    // The extended block is read only if bytes remain after the areas, and its records only if the
    // fixed-length token equals the control constant; otherwise the remaining bytes are ignored.
    if (areaVectorDataStream.Position < areaVectorDataStream.Length)
    {
      int recordLength = 0;
      int count2 = 0;
      string controlToken = string.Empty;

      if (!BinarySerializer.DeserializeFixedLengthString(ref controlToken, ExtendedAreaSetting_Control_Token.Length, areaVectorDataStream))
      {
        throw new Exception("AreaVector Module expected Extended Area Settings Control Token");
      }

      if (controlToken == ExtendedAreaSetting_Control_Token)
      {
        if (!BinarySerializer.Deserialize(ref count2, areaVectorDataStream))
        {
          throw new Exception("AreaVector Module expected Extended Area Settings Count");
        }

        _ExtendedAreaSettings = new ExtendedAreaSetting[count2];

        for (int i = 0; i < count2; i++)
        {
          byte size = 0;

          if (!BinarySerializer.Deserialize(out size, areaVectorDataStream))
          {
            throw new Exception("AreaVector Module expected Extended Area Setting Record Size");
          }

          _ExtendedAreaSettings[i] = new ExtendedAreaSetting();
          _ExtendedAreaSettings[i].Size = size;
          // Saving the record start and seeking to start + size keeps the stream on the next
          // record whatever DeserializeOne consumed, e.g. a size-6 record starting at position 100
          // always resumes at 106.
          recordLength = (int)areaVectorDataStream.Position;

          _ExtendedAreaSettings[i].DeserializeOne(areaVectorDataStream);

          areaVectorDataStream.Position = recordLength + size;
        }
      }
    }

    SortFrontToBack(FrontToBackAreaVectors);
    // Cloned so reversing builds a separate array and FrontToBackAreaVectors keeps its order.
    BackToFrontAreas = (AreaVector[])FrontToBackAreaVectors.Clone();
    Array.Reverse(BackToFrontAreas, 0, BackToFrontAreas.Length);
    Changed?.Invoke(this);
  }

  /// <summary>
  /// Single pass from the back: for each slot i, the first earlier area that contains area i trades
  /// places with it, moving the container behind. E.g. [A, B] with B inside A: at i=1, A contains
  /// B, giving [B, A]. Each slot swaps at most once.
  /// </summary>
  private void SortFrontToBack(AreaVector[] areaVectors)
  {
    for (int i = areaVectors.Length - 1; i >= 0; i--)
    {
      AreaVector backAreaVector = areaVectors[i];

      for (int j = 0; j < i; j++)
      {
        AreaVector frontAreaVector = areaVectors[j];

        if (frontAreaVector.Contains(backAreaVector))
        {
          areaVectors[i] = frontAreaVector;
          areaVectors[j] = backAreaVector;
          break;
        }
      }
    }
  }

  /// <summary>
  /// Assigning an unchanged value does nothing; a new value is passed to every current area so each
  /// updates its exit-threshold boundary.
  /// </summary>
  public int AreaExitThreshold
  {
    get { return _AreaExitThreshold; }

    set
    {
      if (_AreaExitThreshold != value)
      {
        _AreaExitThreshold = value;

        foreach (AreaVector areaVector in FrontToBackAreaVectors)
        {
          areaVector.UpdateAreaExitThresholdBoundary(value);
        }
      }
    }
  }

  public bool TryGetAreaData(short areaNumber, [NotNullWhen(true)] out AreaData? areaData)
  {
    return _AreaDataDictionary.TryGetValue(areaNumber, out areaData);
  }

  /// <summary>
  /// Reads through the dictionary, so it returns false until ConstructAreaVectorData has run for
  /// the current areas.
  /// </summary>
  public bool TryGetAreaVector(short areaNumber, [NotNullWhen(true)] out AreaVector? areaVector)
  {
    if (TryGetAreaData(areaNumber, out AreaData? data))
    {
      areaVector = data.AreaVectorData;
      return true;
    }

    areaVector = null;
    return false;
  }

  public bool TryGetAreaVector(int areaNumber, [NotNullWhen(true)] out AreaVector? areaVector)
  {
    return TryGetAreaVector((short)areaNumber, out areaVector);
  }

  public AreaVector? this[short areaNumber]
  {
    get
    {
      TryGetAreaVector(areaNumber, out AreaVector? areaVector);
      return areaVector;
    }
  }

  public AreaVector? this[int areaNumber]
  {
    get
    {
      return this[(short)areaNumber];
    }
  }

  /// <summary>
  /// Unknown numbers are dropped, so the result can be shorter than the input; found areas keep the
  /// input order.
  /// </summary>
  public AreaVector[] GetAreas(short[] areaNumebers)
  {
    return areaNumebers
      .Select(areaNumber => this[areaNumber])
      .Where(areaVector => areaVector != null)
      .ToArray()!;
  }

  /// <summary>
  /// Linear search that returns the first setting with a matching number; false while no extended
  /// block has been parsed.
  /// </summary>
  public bool TryGetExtendedAreaSetting(short areaNumber, [NotNullWhen(true)] out ExtendedAreaSetting? extendedAreaSetting)
  {
    extendedAreaSetting = _ExtendedAreaSettings.FirstOrDefault(x => x.AreaNumber == areaNumber);
    return extendedAreaSetting != null;
  }

  /// <summary>
  /// On failure areaNumber is 0, so callers must check the return value rather than the number.
  /// </summary>
  public bool TryFindAreaNumberContaining(PointI point, out short areaNumber, bool excludeRanks = false)
  {
    if (TryFindAreaVectorContaining(point, out AreaVector? areaVector, excludeRanks))
    {
      areaNumber = areaVector!.Number;
      return true;
    }

    areaNumber = 0;
    return false;
  }

  /// <summary>
  /// Clears and refills both collections, so it can be rerun after a new Parse. Each ring is closed
  /// by repeating its first vertex: an area with 4 point indices yields 5 LatLons, and one with
  /// none gets an empty array. Every point index must be a valid position in Points.
  /// </summary>
  public void ConstructAreaVectorData(PointF refLatLon, PointI multLatLon)
  {
    _AreaDataDictionary.Clear();
    FrontToBackAreaData.Clear();

    foreach (AreaVector areaVector in FrontToBackAreaVectors)
    {
      if (areaVector == null)
        continue;

      LatLon[] areaVertices;

      if (areaVector.PointIndices.Length > 0)
      {
        areaVertices = new LatLon[areaVector.PointIndices.Length + 1];

        for (int i = 0; i < areaVector.PointIndices.Length; i++)
        {
          int index = areaVector.PointIndices[i];
          PointI point = Points[index];
          MIF mif = new MIF(point.X, point.Y, refLatLon, multLatLon);

          areaVertices[i] = mif.ToLatLon();
        }

        areaVertices[areaVector.PointIndices.Length] = areaVertices[0];
      }
      else
      {
        areaVertices = [];
      }

      LatLon[] plottingAreaVertices;

      // The plotting polygon carries its own coordinates rather than indices into Points; when it
      // is missing, null or empty the result is an empty array.
      if (areaVector.PlottingArea != null && areaVector.PlottingArea.Points != null && areaVector.PlottingArea.Points.Length > 0)
      {
        plottingAreaVertices = new LatLon[areaVector.PlottingArea.Points.Length + 1];

        for (int i = 0; i < areaVector.PlottingArea.Points.Length; i++)
        {
          PointI point = areaVector.PlottingArea.Points[i];
          MIF mif = new MIF(point.X, point.Y, refLatLon, multLatLon);

          plottingAreaVertices[i] = mif.ToLatLon();
        }

        plottingAreaVertices[areaVector.PlottingArea.Points.Length] = plottingAreaVertices[0];
      }
      else
      {
        plottingAreaVertices = [];
      }

      AreaData areaData = new AreaData(areaVector, areaVertices, plottingAreaVertices);

      FrontToBackAreaData.Add(areaData);
      // If two areas share an AreaRankNumber, the later one in front-to-back order replaces the
      // earlier in the dictionary, while the list keeps both.
      _AreaDataDictionary[areaData.AreaRankNumber] = areaData;
    }
  }

  /// <summary>
  /// With no valid current roster, areas are filtered only by plotting distance, plottability and
  /// plot privilege; with one, areas outside the roster are also dropped. Results are sorted
  /// nearest first by distance to each area's centre; OrderBy is stable, so equal distances keep
  /// front-to-back order.
  /// </summary>
  public List<AreaVector> GetPlottableAreaVectors(MIF mif)
  {
    if (!AppState.Vehicle.OnRoster || !AppState.Vehicle.TryGetCurrentRoster(out Payload.Roster? roster) || !roster.IsValid)
    {
      return FrontToBackAreaVectors
        .Where(x => x.IsWithinPlottingDistance(mif.ToPointI())
          && x.IsPlottable
          && AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative(x.Number))
        .Select(x => new { distance_m = mif.GetDistanceMeters(x.Centre), value = x })
        .OrderBy(x => x.distance_m)
        .Select(x => x.value)
        .ToList();
    }

    return FrontToBackAreaVectors
      .Where(x => x.IsWithinPlottingDistance(mif.ToPointI())
        && roster.AllAreas.Contains(x.Number)
        && x.IsPlottable
        && AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative(x.Number))
      .Select(x => new { distance_m = mif.GetDistanceMeters(x.Centre), value = x })
      .OrderBy(x => x.distance_m)
      .Select(x => x.value)
      .ToList();
  }
  /// <summary>
  /// Takes the first match in front-to-back order, so a plottable inner area beats its container;
  /// with excludeRanks only entries whose IsArea is true count.
  /// </summary>
  public bool TryGetTopmostPlotEnabledAreaOrRank(PointI point, [NotNullWhen(true)] out AreaVector? topmostAreaVector, bool excludeRanks = false)
  {
    if (excludeRanks)
    {
      topmostAreaVector = FrontToBackAreaVectors
        .Where(x => x.IsArea && x.IsPlottable && x.IsInside(point))
        .FirstOrDefault();
    }
    else
    {
      topmostAreaVector = FrontToBackAreaVectors
        .Where(x => x.IsPlottable && x.IsInside(point))
        .FirstOrDefault();
    }

    return topmostAreaVector != null;
  }

  /// <summary>
  /// Same first-match search without the plottability test.
  /// </summary>
  public bool TryFindAreaVectorContaining(PointI point, out AreaVector? topmostAreaVector, bool excludeRanks = false)
  {
    if (excludeRanks)
    {
      topmostAreaVector = FrontToBackAreaVectors
        .Where(x => x.IsArea && x.IsInside(point))
        .FirstOrDefault();
    }
    else
    {
      topmostAreaVector = FrontToBackAreaVectors
        .Where(x => x.IsInside(point))
        .FirstOrDefault();
    }

    return topmostAreaVector != null;
  }
}
