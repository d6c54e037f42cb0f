using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration;

/// <summary>
/// An area or rank with its outline and plotting area as closed rings of map coordinates (the
/// first vertex repeated at the end), built by AreaManager for the map.
/// </summary>
public class AreaData
{
  public AreaVector AreaVectorData { get; }

  public LatLon[] AreaBoundryVerticiesXY { get; }

  public LatLon[] PlotableBoundaryVerticiesXY { get; }

  /// <summary>
  /// Mean of the outline's vertices (the closing repeat not counted); no outline gives (0,0).
  /// </summary>
  public LatLon AreaCenterPoint { get; }

  public short AreaRankNumber => AreaVectorData.Number;

  public bool IsRank => AreaVectorData.IsRank;

  public bool IsArea => AreaVectorData.IsArea;

  public string AreaRankNumberText => AreaVectorData.AreaRankNumberText;

  public string AreaRankNumberAndNameText => (IsRank ? AppState.Language.Rank : AppState.Language.Area) + " " + AreaVectorData.NumberAndName;

  public AreaData(AreaVector areaVector, LatLon[] areaVertices, LatLon[] plottingAreaVertices)
  {
    AreaVectorData = areaVector;
    AreaBoundryVerticiesXY = areaVertices;
    PlotableBoundaryVerticiesXY = plottingAreaVertices;

    int count = areaVertices.Length > 1 ? areaVertices.Length - 1 : areaVertices.Length;
    double lat = 0, lon = 0;
    for (int i = 0; i < count; i++)
    {
      lat += areaVertices[i].Lat;
      lon += areaVertices[i].Lon;
    }

    AreaCenterPoint = count == 0 ? new LatLon() : new LatLon() { Lat = lat / count, Lon = lon / count };
  }
}
