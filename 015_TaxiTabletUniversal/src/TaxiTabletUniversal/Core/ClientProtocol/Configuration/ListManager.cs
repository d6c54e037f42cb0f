/*
 * Decodes a configuration payload into named lists of items, each item having an ID, a name and a
 * data string, and looks lists and items up by ID or name. Parse moves one byte cursor through the
 * buffer in this order: a MoreFlags list count, then for each list a MoreFlags ID, a
 * null-terminated name and a MoreFlags item count, and for each item a MoreFlags ID followed by
 * two null-terminated texts. Parse clears the previous lists first, so a second call replaces the
 * contents. An empty list count leaves IsInitialised false.
 */
using System.Collections.Generic;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration;

public class ListManager : IConfigPacket
{
    public  List<ListHeader> Lists { get; private set; } = new();

    public ListManager(){
    }
    public ListManager(byte[] data)
    {
        Parse(data);
    }

    /// <summary>
    /// Returns the first list whose ID matches, or null when none does.
    /// </summary>
    public ListHeader? FindList(int ListID)
    {
        return Lists.FirstOrDefault(x => x.ID == ListID);
    }

    public ListHeader? FindList(string ListName)
    {
        return Lists.FirstOrDefault(x => x.Name == ListName);
    }

    public bool IsInitialised
    {
        get => Lists.Any();
    }

    public void SerializeOne()
    {
    }

    public void Parse(byte[] bytes)
    {
        int idx = 0;
        // Without this, parsing a second payload would append to the lists already decoded.
        Lists.Clear();

        var count = new MoreFlags();
        count.Parse(bytes, ref idx);

        // The list count is read once, and every list that follows consumes bytes from the same
        // shared cursor.
        for (int i = 0; i < (int)count.ToUInt32(); i++)
        {
            ListHeader entry = new ListHeader();

            var tID = new MoreFlags();
            tID.Parse(bytes, ref idx);
            int nID = (int)tID.ToUInt32();
            entry.ID = (int)nID;

            NullTerminatedText nText = new NullTerminatedText();
            nText.Parse(bytes, ref idx);
            entry.Name = nText.Text;

            var nListCount = new MoreFlags();
            nListCount.Parse(bytes, ref idx);
            // Items follow their list header directly, so the next list header starts where this
            // loop leaves the cursor.
            for (int j = 0; j < nListCount.ToUInt32(); j++)
            {
                ListItem item = new ListItem();
                MoreFlags nItemCount = new MoreFlags();
                nItemCount.Parse(bytes, ref idx);
                item.ID = nItemCount.ToUInt32();

                nText = new NullTerminatedText();
                nText.Parse(bytes, ref idx);
                item.Name = nText.Text;
                nText = new NullTerminatedText();
                nText.Parse(bytes, ref idx);
                item.Data = nText.Text;
                entry.Items.Add(item);
            }
            Lists.Add(entry);
        }
    }

    public class ListItem
    {
        public uint ID { get; set; }
        public string Name { get; set; } = "";
        public string Data { get; set; } = "";

        public ListItem Clone()
        {
            return new ListItem()
            {
                ID = this.ID,
                Name = this.Name,
                Data = this.Data,
            };
        }
    }

    public class ListHeader
    {
        public int ID { get; set; }
        public string Name { get; set; } = "";
        public readonly List<ListItem> Items = new();

        /// <summary>
        /// Item IDs are stored as uint and are compared here with an int argument; like the other
        /// lookups, this returns the first match or null.
        /// </summary>
        public ListItem? FindItem(int ItemID)
        {
            return Items.FirstOrDefault(x => x.ID == ItemID);
        }

        public ListItem? FindItem(string ItemName)
        {
            return Items.FirstOrDefault(x => x.Name == ItemName);
        }
    }
}
