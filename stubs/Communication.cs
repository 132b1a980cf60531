// Stand-in for the host program's communication layer, network layout and device: messages go to a
// simulated device that keeps a 12-byte block for each node.
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;

namespace NetworkLayout
{
    public class NetworkNode
    {
    }
}

namespace DeviceLayerInterface
{
    public interface IDeviceProperties
    {
    }
}

namespace CommLayerInterface
{
    public class CommunicationMessage
    {
        public NetworkNode Node { get; set; }

        /// <summary>The data sent; null for a read.</summary>
        public byte[] Data { get; set; }

        public byte[] Reply { get; set; }
    }
}

namespace CommLayer
{
    public interface ICommunicationManager
    {
        void Send(CommunicationMessage message);
    }

    /// <summary>
    /// Stand-in for the device: a message with data stores a copy of it as the node's block; a
    /// message without data is answered with a copy of the node's block (zeros until written).
    /// </summary>
    public class SimulatedDevice : ICommunicationManager
    {
        private readonly Dictionary<NetworkNode, byte[]> blocks = new Dictionary<NetworkNode, byte[]>();

        public byte[] GetBlock(NetworkNode node)
        {
            byte[] block;
            return blocks.TryGetValue(node, out block) ? (byte[])block.Clone() : new byte[12];
        }

        public void SetBlock(NetworkNode node, byte[] block)
        {
            blocks[node] = (byte[])block.Clone();
        }

        public void Send(CommunicationMessage message)
        {
            if (message.Data != null)
                SetBlock(message.Node, message.Data);
            else
                message.Reply = GetBlock(message.Node);
        }
    }
}
