using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// The vehicle-initiated message tree (VehicleModuleType.VehicleInitiatedMessages and
    /// AdvancedVehicleInitiatedMessages, one layout): a node count byte, then each node as
    ///   node id            MoreFlags (as VehicleInitiatedMessage writes MessageID)
    ///   flags              byte (NodeFlag)
    ///   response type      byte (VIMDataType)
    ///   proximity          big-endian 16-bit metres
    ///   message text       null-terminated text
    ///   [Category]         child count byte, then the children in the same layout.
    /// A top-level category flagged MobileSupervisorCarMessages holds the messages a mobile
    /// supervisor sends to a car and is not among the driver's categories.
    /// </summary>
    public class VehicleInitiatedMessagesModule : ByteConverter, IConfigPacket
    {
        [Flags]
        private enum NodeFlag
        {
            Category = 0x01,
            MobileSupervisorCarMessages = 0x02
        }

        public ReadOnlyCollection<VIMNode> RootNodes { get; private set; } = new(Array.Empty<VIMNode>());
        public VIMNode? MobileSupervisorCarMessagesRootNode { get; private set; }

        public VehicleInitiatedMessagesModule() { }
        public VehicleInitiatedMessagesModule(byte[] data) { Parse(data); }

        public void Parse(byte[] data)
        {
            int byteIndex = 0;
            var nodes = new VIMNode[data[byteIndex++]];
            var supervisorNodes = new bool[nodes.Length];
            for (int i = 0; i < nodes.Length; i++)
            {
                nodes[i] = ParseNode(data, ref byteIndex, out supervisorNodes[i]);
            }
            MobileSupervisorCarMessagesRootNode = nodes.Where((x, i) => supervisorNodes[i]).FirstOrDefault();
            RootNodes = new(nodes.Where((x, i) => !supervisorNodes[i]).ToArray());
        }

        private VIMNode ParseNode(byte[] data, ref int byteIndex, out bool isMobileSupervisorCarMessages)
        {
            var nodeId = new MoreFlags();
            nodeId.Parse(data, ref byteIndex);
            var flags = (NodeFlag)data[byteIndex++];
            var node = new VIMNode
            {
                NodeID = (int)nodeId.ToUInt32(),
                IsCategory = (flags & NodeFlag.Category) != 0,
                ResponseType = (VIMDataType)data[byteIndex++]
            };
            ReadBigEndian(data, ref byteIndex, out ushort proximity);
            node.Proximity_m = proximity;
            var text = new NullTerminatedText();
            text.Parse(data, ref byteIndex);
            node.MessageText = text.Text;
            if (node.IsCategory)
            {
                var children = new VIMNode[data[byteIndex++]];
                for (int i = 0; i < children.Length; i++)
                {
                    children[i] = ParseNode(data, ref byteIndex, out _);
                }
                node.ChildNodes = new(children);
            }
            isMobileSupervisorCarMessages = (flags & NodeFlag.MobileSupervisorCarMessages) != 0;
            return node;
        }
    }
}
