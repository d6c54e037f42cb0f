/*
 * Decodes the meter's special extras and any groups of extras that exclude one another. Parse
 * reads a MoreFlags flag set and a one-byte extra count, then one length-prefixed
 * MeterSpecialExtra block per extra. Extras tied to a fleet go into per-fleet lists, and the rest
 * go into a list shared by all fleets. When the flag bit is set, a null-terminated JSON text
 * follows, and it is turned into a map from each extra ID to the IDs it excludes.
 * GetSupportedExtras and GetMutuallyExclusiveExtras answer from these collections after Parse.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocolUDP.Configuration;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration;

public class MeterExtrasModule : BasePacket, IConfigPacket
{
    public Flag Flags { get; private set; }

    private readonly List<MeterSpecialExtra> _AllFleetSpecialExtras = new();
    private readonly Dictionary<int, List<MeterSpecialExtra>> _FleetSpecificSpecialExtras = new();
    /// <summary>
    /// Maps each extra ID to the IDs of every other extra that shares a group with it.
    /// </summary>
    public Dictionary<int, List<int>> _MutuallyExclusiveExtrasByID { get; private set; } = new();
    
    public MeterExtrasModule() { }
    public MeterExtrasModule(byte[] data) { Parse(data); }
    
    public void Parse(byte[] data)
    {
        // The exclusion map is not cleared here. It is replaced only when group JSON is present
        // and deserializes, so otherwise it keeps the groups from an earlier parse.
        _AllFleetSpecialExtras.Clear();
        _FleetSpecificSpecialExtras.Clear();

        int index = 0;

        MoreFlags moreFlag = new MoreFlags();
        moreFlag.Parse(data, ref index);
        Flags = (Flag)moreFlag.ToUInt32();

        // The extra count is a single byte, so at most 255 extras are read.
        var spclExtraCount = data[index++];

        for (var i = 0; i < spclExtraCount; i++)
        {
            ushort blockSize;
            ReadBigEndian(data, ref index, out blockSize);

            // endOfBlock is measured from the first byte after the size field, so it covers only
            // the extra's own body.
            var endOfBlock = index + blockSize;

            MeterSpecialExtra spclExtra = new MeterSpecialExtra();
            spclExtra.Parse(data, ref index);

            // Jumping to the block end skips any bytes the extra parser did not consume, which
            // keeps the next block aligned.
            index = endOfBlock;
            
            if (spclExtra.AppliesOnlyToSpecificFleet)
            {
                if (_FleetSpecificSpecialExtras.TryGetValue(spclExtra.FleetSequenceNumber, out var exList))
                {
                    exList.Add(spclExtra);
                }
                else
                {
                    // The first extra seen for a fleet creates that fleet's list with itself as
                    // its only entry.
                    _FleetSpecificSpecialExtras.TryAdd(spclExtra.FleetSequenceNumber, [spclExtra]);
                }
            }
            else
            {
                _AllFleetSpecialExtras.Add(spclExtra);
            }
        }

        if (Flags.HasFlag(Flag.MutuallyExclusiveExtraGroupsPresent))
        {
            NullTerminatedText nText = new NullTerminatedText();
            nText.Parse(data, ref index);
            var text = nText.ToString();

            try
            {
                // The JSON keys are group identifiers and are ignored; only each group's ExtraIDs
                // are used.
                if (JsonSerializer.TryDeserialize(text, out Dictionary<int, MutuallyExclusiveExtras>? extras, out var ex)
                    && extras is not null)
                {
                    _MutuallyExclusiveExtrasByID.Clear();

                    foreach (var (_, exs) in extras)
                    {
                        foreach (var primaryId in exs.ExtraIDs)
                        {
                            if (!_MutuallyExclusiveExtrasByID.TryGetValue(primaryId, out var secondaryIds))
                            {
                                secondaryIds = new List<int>();
                                // Example: groups {1,2,3} and {3,4} give 3 -> [1,2,4] once both
                                // groups are merged.
                                secondaryIds = secondaryIds.Union(exs.ExtraIDs).ToList();
                                // An extra never lists itself as excluded.
                                secondaryIds.Remove(primaryId);

                                _MutuallyExclusiveExtrasByID.TryAdd(primaryId, secondaryIds);
                            }
                            else
                            {
                                // The union is assigned to a new list that is stored back, so the
                                // dictionary keeps the exclusions from every group an ID appears in.
                                secondaryIds = secondaryIds.Union(exs.ExtraIDs).ToList();
                                secondaryIds.Remove(primaryId);
                                _MutuallyExclusiveExtrasByID[primaryId] = secondaryIds;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so Parse still completes with the extras it
                // has already read.
                Logger.LogException("MeterExtras", "Error on parse meter extras", ex);
            }
        }
    }
    
    public ImmutableArray<MeterSpecialExtra> GetSupportedExtras(int fleetSequenceNumber)
    {
        if (_FleetSpecificSpecialExtras.TryGetValue(fleetSequenceNumber, out var specificExtras))
        {
            // Extras shared by all fleets come first, followed by those specific to this fleet.
            return _AllFleetSpecialExtras.Concat(specificExtras).ToImmutableArray();
        }

        // A fleet with no specific extras gets only the shared ones.
        return _AllFleetSpecialExtras.ToImmutableArray();
    }

    public List<int>? GetMutuallyExclusiveExtras(int currentSelectExtraID)
    {
        if (_MutuallyExclusiveExtrasByID.TryGetValue(currentSelectExtraID, out var exIDs))
        {
            // Returns the stored list itself, so a caller that changes it also changes the map.
            return exIDs;
        }

        return null;
    }

    [Flags]
    public enum Flag
    {
        MutuallyExclusiveExtraGroupsPresent = 0x1
    }
}
