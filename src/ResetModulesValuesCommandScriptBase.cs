/*
 * A script base that owns one DataTable named after the Values feature, with a UInt32 seconds
 * column and a bool flag column. It registers the table in FeatureData, where the data handler
 * reads it through GetData. RequestRead and RequestWrite empty the table and queue the transfer.
 * Derived classes supply the actual node I/O.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Data;
using Utility;

internal abstract class ResetModulesValuesCommandScriptBase : FeatureScript
{
    protected ResetModulesValuesCommandScriptBase(ICommunicationManager commManager) : base(commManager, null)
    {
        DataTable dt = new DataTable(FeatureSet.ResetModulesValuesCommand.Values);
        dt.Columns.Add(FeatureSet.ResetModulesValuesCommand.SetLampUpTime, typeof(UInt32));
        dt.Columns.Add(FeatureSet.ResetModulesValuesCommand.ResetEnabled, typeof(bool));
        FeatureData.Add(FeatureSet.ResetModulesValuesCommand.Values, dt);
    }

    public void RequestRead(NetworkNode node)
    {
        // Emptying the table first keeps rows from an earlier transfer from being read as this
        // one's result, since the handler reads Rows[0].
        FeatureData[FeatureSet.ResetModulesValuesCommand.Values].Clear();
        // The lambda captures node and runs later, when the queue executes the action.
        QueueAction(() => ReadFromNode(node), FeatureSet.ResetModulesValuesCommand.Values, ReadWriteStatus.Read, node);
    }

    public void RequestWrite(byte[] values,NetworkNode node)
    {
        FeatureData[FeatureSet.ResetModulesValuesCommand.Values].Clear();
        QueueAction(() => WriteToNode(values,node), FeatureSet.ResetModulesValuesCommand.Values, ReadWriteStatus.Write, node);
    }

    protected abstract void ReadFromNode(NetworkNode node);

    protected abstract void WriteToNode(byte[] values, NetworkNode node);

    protected abstract void SendMessage(CommunicationMessage message);
}
