/*
 * Configuration packet that turns a byte payload into a TemplateManager. Parse wraps the bytes in
 * a stream, and DeserializeOne loads a fresh manager from that stream. Writing back is not
 * supported.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    public class PriceOnCompletionFile : IConfigPacket, IBinarySerializer
    {
        public TemplateManager TemplateManager { get; private set; } = new TemplateManager();

        public PriceOnCompletionFile() { }

        public PriceOnCompletionFile(byte[] data)
        {
            Parse(data);
        }

        public void Parse(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                DeserializeOne(stream);
            }
        }

        public void SerializeOne(Stream stream)
        {
            throw new NotSupportedException();
        }

        public void DeserializeOne(Stream stream)
        {
            // Each load replaces the manager, so a version set earlier through SetModuleVersion is
            // lost. Set the version after parsing.
            this.TemplateManager = new TemplateManager();
            this.TemplateManager.LoadFrom(stream);
        }

        public void SetModuleVersion(ushort version)
        {
            this.TemplateManager.Version = version;
        }
    }
}
