/*
 * Runs the reset-command plug-in end to end against a simulated device. It builds the version 1
 * view model and overrides the lamp-up hours and reset flag from the first two arguments. It then
 * writes the model to one node and reads it back into the handler's TempModel. The handler's
 * script and both nodes must be set before WriteConfiguration or ReadConfiguration is called.
 */
using System;
using CommLayer;
using FeatureGenerics.Interfaces;
using FeatureResetModulesValuesCommand;
using NetworkLayout;

/// <summary>
/// Does the host program's part: loads the plug-in, sets the view model from the arguments
/// (lamp-up hours, reset flag), writes it to a simulated device node and reads it back.
/// </summary>
internal static class Program
{
    private static void Main(string[] args)
    {
        IFeaturePlugin plugin = new FeatureResetModulesValuesCommand.FeatureResetModulesValuesCommand();
        var viewModel = (ResetModulesValuesCommandViewModel)plugin.GetViewModel(1);
        if (args.Length > 0)
            viewModel.SetLampUpTime.Value = int.Parse(args[0]);
        if (args.Length > 1)
            viewModel.ResetEnabled.Value = bool.Parse(args[1]);

        var device = new SimulatedDevice();
        var node = new NetworkNode();
        var handler = plugin.GetDataHandler(viewModel);
        handler.Script = plugin.GetScript("ResetModulesValuesCommandScript", device);
        handler.ReadNode = node;
        // Reading and writing the same node is what lets the read return the block just written.
        handler.WriteNode = node;

        handler.WriteConfiguration();
        Console.WriteLine("Feature: " + plugin.FeatureId);
        Console.WriteLine("Written: " + viewModel.SetLampUpTime.Label + " " + viewModel.SetLampUpTime.Value + " " + viewModel.SetLampUpTime.Unit + ", reset " + viewModel.ResetEnabled.Value);
        Console.WriteLine("Node block: " + BitConverter.ToString(device.GetBlock(node)).Replace('-', ' '));

        handler.ReadConfiguration();
        var read = (ResetModulesValuesCommandViewModelData)handler.TempModel;
        Console.WriteLine("Read back: " + read.SetLampUpTime.Value + " " + read.SetLampUpTime.Unit + ", reset " + read.ResetEnabled.Value);
        Console.WriteLine("Equal to the view model: " + viewModel.EqualsViewModelFromDevice(read, true, true));
    }
}
