/*
 * Converts between the view model and the device's payload and table, and drives reads and writes
 * through the feature script. A write encodes the committed Model (Data) into a 12-byte array,
 * with hours turned into seconds. A read lets the script fill its Values table, and
 * HandleFeatureDataReceived stores the result in TempModel (TempData), with seconds turned back
 * into hours. Script must derive from ResetModulesValuesCommandScriptBase, or the casts in
 * ReadCore and WriteCore throw.
 */
using System;
using System.Collections.Concurrent;
using Utility;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Data;
using FeatureGenerics.Scripts;
using FeatureResetModulesValuesCommand;

internal class ResetModulesValuesCommandDataHandler : FeatureDataHandlerBase
{
    private const int SECONDS_PER_HOUR = 3600;

    private static readonly IFeatures Feature = FeatureSet.ResetModulesValuesCommand;

    public ResetModulesValuesCommandDataHandler(ResetModulesValuesCommandViewModel model) : base(model, Feature)
    {
    }

    private ResetModulesValuesCommandViewModelData Data
    {
        get { return (ResetModulesValuesCommandViewModelData)Model; }
    }

    private ResetModulesValuesCommandViewModelData TempData
    {
        get { return (ResetModulesValuesCommandViewModelData)TempModel; }
    }

    #region Data Conversion

    private static byte[] ToBinaryArray(ResetModulesValuesCommandViewModelData model)
    {
        // Example: 5 hours gives 18000 seconds (0x00004650), which is written big-endian as bytes
        // 00 00 46 50 into indexes 1 to 4.
        int seconds = model.SetLampUpTime.Value * SECONDS_PER_HOUR;
        // Byte 0 is fixed at 1. Indexes 6 to 11 are never set and stay zero.
        byte[] values = new byte[12];

        values[0] = 1;
        values[1] = (byte)((seconds >> 24) & 0xff);
        values[2] = (byte)((seconds >> 16) & 0xff);
        values[3] = (byte)((seconds >> 8) & 0xff);
        values[4] = (byte)((seconds >> 0) & 0xff);
        // Convert.ToByte on a bool gives 1 for true and 0 for false.
        values[5] = Convert.ToByte(model.ResetEnabled.Value);

        return values;
    }

    #endregion

    #region Read/Write

    public override void ReadConfiguration()
    {
        ExecuteReadWriteFunction(ReadCore, FeatureSet.ResetModulesValuesCommand.Values);
    }

    private void ReadCore()
    {
        ((ResetModulesValuesCommandScriptBase)Script).RequestRead(ReadNode);
    }

    public override void WriteConfiguration()
    {
        ExecuteReadWriteFunction(WriteCore, FeatureSet.ResetModulesValuesCommand.Values);
    }

    private void WriteCore()
    {
        ((ResetModulesValuesCommandScriptBase)Script).RequestWrite(ToBinaryArray(Data), WriteNode);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Data for any other feature name is ignored.
        if (featureName == FeatureSet.ResetModulesValuesCommand.Values)
        {
            DataTable dataTable = Script.GetData(FeatureSet.ResetModulesValuesCommand.Values);

            // Only row 0 is read, and Rows[0] throws if the script delivered no row. Integer
            // division truncates: 5399 seconds gives 1 hour. Field<uint> matches the UInt32 column
            // the script base creates.
            TempData.SetLampUpTime.Value = (int) (dataTable.Rows[0].Field<uint>(FeatureSet.ResetModulesValuesCommand.SetLampUpTime)/SECONDS_PER_HOUR);
            TempData.ResetEnabled.Value = dataTable.Rows[0].Field<bool>(FeatureSet.ResetModulesValuesCommand.ResetEnabled);
        }
    }

    #endregion
}
