using System;
using System.Buffers.Binary;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// Exchanges the 12-byte reset-command block with a device node through the communication manager.
/// </summary>
internal class ResetModulesValuesCommandScript : ResetModulesValuesCommandScriptBase
{
    public ResetModulesValuesCommandScript(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Bytes 1 to 4 hold the seconds, most significant byte first; byte 5 is the flag, non-zero
    /// being true.
    /// </summary>
    protected override void ReadFromNode(NetworkNode node)
    {
        CommunicationMessage message = new CommunicationMessage { Node = node };
        SendMessage(message);

        byte[] values = message.Reply;
        FeatureData[FeatureSet.ResetModulesValuesCommand.Values].Rows.Add(BinaryPrimitives.ReadUInt32BigEndian(values.AsSpan(1, 4)), values[5] != 0);
    }

    protected override void WriteToNode(byte[] values, NetworkNode node)
    {
        SendMessage(new CommunicationMessage { Node = node, Data = values });
    }

    protected override void SendMessage(CommunicationMessage message)
    {
        CommManager.Send(message);
    }
}
