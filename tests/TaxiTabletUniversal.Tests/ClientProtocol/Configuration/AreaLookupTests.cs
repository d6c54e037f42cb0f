using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Tests.ClientProtocol.Configuration;

[Collection("AppState")]
public class AreaLookupTests
{
    // Area 1 (0..10000 square) holding rank 2 (2000..4000 square), as the AreaVectorFile module carries them.
    internal static byte[] AreaVectorFile(bool empty = false)
    {
        var s = new MemoryStream();
        int[] corners = empty ? [] : [0, 0, 10000, 0, 10000, 10000, 0, 10000, 2000, 2000, 4000, 2000, 4000, 4000, 2000, 4000];
        BinarySerializer.Serialize(corners.Length / 2, s);
        foreach (var c in corners) BinarySerializer.Serialize(c, s);
        BinarySerializer.Serialize(corners.Length / 2, s);
        for (int i = 0; i < corners.Length / 2; i++) { BinarySerializer.Serialize(i, s); BinarySerializer.Serialize(i / 4 * 4 + (i + 1) % 4, s); }
        BinarySerializer.Serialize(empty ? 0 : 2, s);
        for (short area = 1; area <= (empty ? 0 : 2); area++)
        {
            BinarySerializer.Serialize(area, s);
            BinarySerializer.Serialize(area == 1 ? "City" : "Station rank", s);
            s.Write([0, 0, 0, 0]);
            BinarySerializer.Serialize((ushort)4, s);
            for (int b = 0; b < 4; b++) BinarySerializer.Serialize((area - 1) * 4 + b, s);
            BinarySerializer.Serialize((ushort)0, s);
        }
        return s.ToArray();
    }

    [Fact]
    public void Position_finds_its_rank_and_the_area_holding_it()
    {
        var modules = AppState.ConfigModules;
        modules.AreaManager.Parse(AreaVectorFile());
        modules.AreaSettings.Parse([0, 2, 3, 0, 1, 0x00, 3, 0, 2, 0x01]);
        try
        {
            // 6000 map units a degree from the reference 0,0.
            var location = new LocationData(new PointF(0, 0), new PointI(100, 100));

            Assert.True(location.UpdateGpsLocation(new GPSLocation { Latitude = 0.5, Longitude = 0.5 }));
            Assert.Equal(((short)2, (short)1, "City"), (location.RankNumber, location.AreaNumber, location.AreaName));

            Assert.True(location.UpdateGpsLocation(new GPSLocation { Latitude = 1.25, Longitude = 1.25 }));
            Assert.Equal((false, (short)1), (location.IsInARank, location.AreaNumber));

            Assert.True(location.UpdateGpsLocation(new GPSLocation { Latitude = 2, Longitude = 0.5 }));
            Assert.False(location.IsInAnArea);
            Assert.False(location.UpdateGpsLocation(new GPSLocation { Latitude = 2.5, Longitude = 0.5 }));
        }
        finally
        {
            modules.AreaSettings.Parse([0, 1, 3, 0, 2, 0x00]);
            modules.AreaManager.Parse(AreaVectorFile(empty: true));
        }
    }

    [Fact]
    public void Leaving_every_area_clears_an_area_held_for_gps_dispatch_only()
    {
        var modules = AppState.ConfigModules;
        modules.AreaManager.Parse(AreaVectorFile());
        modules.AreaSettings.Parse([0, 1, 3, 0, 1, 0x04]); // area 1: GPS dispatch only, so not plottable; it answers GPS rings
        try
        {
            var location = new LocationData(new PointF(0, 0), new PointI(100, 100));

            Assert.True(location.UpdateGpsLocation(new GPSLocation { Latitude = 1.25, Longitude = 1.25 }));
            Assert.Equal((false, (short)1), (location.IsInARank, location.AreaNumber));

            Assert.True(location.UpdateGpsLocation(new GPSLocation { Latitude = 2, Longitude = 0.5 }));
            Assert.False(location.IsInAnArea);
        }
        finally
        {
            modules.AreaSettings.Parse([0, 1, 3, 0, 2, 0x00]);
            modules.AreaManager.Parse(AreaVectorFile(empty: true));
        }
    }
}
