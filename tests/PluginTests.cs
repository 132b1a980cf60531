/*
 * Drives the plug-in through the same calls the host uses, against a SimulatedDevice and node that
 * xUnit creates afresh for each fact, so no test sees another's block. It checks the default view
 * model, cloning, copying and change notification, and comparison with a model read from the
 * device. It also checks the 12-byte block that a write leaves and that a read turns back into
 * hours and the reset flag.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureResetModulesValuesCommand;
using NetworkLayout;
using Utility;
using Xunit;

public class PluginTests
{
    private readonly IFeaturePlugin plugin = new FeatureResetModulesValuesCommand.FeatureResetModulesValuesCommand();
    private readonly SimulatedDevice device = new SimulatedDevice();
    private readonly NetworkNode node = new NetworkNode();

    private ResetModulesValuesCommandViewModel NewViewModel()
    {
        return (ResetModulesValuesCommandViewModel)plugin.GetViewModel(1);
    }

    /// <summary>Joins handler, script and node as the host does.</summary>
    private FeatureDataHandlerBase NewHandler(ResetModulesValuesCommandViewModel viewModel)
    {
        // The script id must be the one the plug-in knows, since another id gives null; passing
        // the device as the communication manager sends every message to the simulated block
        // store.
        FeatureDataHandlerBase handler = plugin.GetDataHandler(viewModel);
        handler.Script = plugin.GetScript("ResetModulesValuesCommandScript", device);
        handler.ReadNode = node;
        handler.WriteNode = node;
        return handler;
    }

    /// <summary>
    /// A second view model type with no parameters, used to show that copying from or comparing
    /// with a different view model type is refused.
    /// </summary>
    private class OtherViewModel : FeatureViewModel
    {
        public OtherViewModel() : base("Other", "Other", 1, null)
        {
            InitializeParameterDictionary();
        }

        public override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>();
        }

        public override object Clone()
        {
            return new OtherViewModel();
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            return false;
        }
    }

    [Fact]
    public void LoadPlugin_GivesViewModelWithDefaultsAndHandler()
    {
        Assert.Equal(FeatureSet.ResetModulesValuesCommand.FeatureId, plugin.FeatureId);

        // The id and readable name arguments are passed, but the model still carries the plug-in's
        // own id and short name; only the version, 3, is taken over.
        var viewModel = Assert.IsType<ResetModulesValuesCommandViewModel>(plugin.GetViewModel(3, "ignored", "ignored"));
        Assert.Equal(FeatureSet.ResetModulesValuesCommand.FeatureId, viewModel.FeatureId);
        Assert.Equal(FeatureSet.ResetModulesValuesCommand.ShortName, viewModel.ReadableName);
        Assert.Equal(3, viewModel.FeatureVersion);
        Assert.Equal(0, viewModel.SetLampUpTime.Value);
        Assert.Equal("Lamp-up time", viewModel.SetLampUpTime.Label);
        Assert.Equal(FeatureGenericStrings.ViewModel_Hours, viewModel.SetLampUpTime.Unit);
        Assert.Equal(0, viewModel.SetLampUpTime.Min);
        Assert.Equal(int.MaxValue, viewModel.SetLampUpTime.Max);
        Assert.False(viewModel.ResetEnabled.Value);
        Assert.False(viewModel.HasEnabled);

        Assert.Same(viewModel, plugin.GetDataHandler(viewModel).Model);
    }

    [Fact]
    public void Clone_CopiesValuesIntoItsOwnParameters()
    {
        var viewModel = NewViewModel();
        viewModel.SetLampUpTime.Value = 4;
        viewModel.ResetEnabled.Value = true;

        var clone = Assert.IsAssignableFrom<ResetModulesValuesCommandViewModelData>(viewModel.Clone());
        Assert.True(viewModel.EqualsViewModelFromDevice(clone, true, true));

        // Changing the clone leaves the original at 4, so the clone holds parameters of its own
        // rather than shared ones.
        clone.SetLampUpTime.Value = 5;
        Assert.Equal(4, viewModel.SetLampUpTime.Value);
    }

    [Fact]
    public void Copy_TakesSameTypeAndNotifies_ThrowsOnOtherTypeOrNull()
    {
        var source = NewViewModel();
        source.SetLampUpTime.Value = 6;
        source.ResetEnabled.Value = true;
        var viewModel = NewViewModel();
        int changes = 0;
        viewModel.ViewModelChanged += (sender, e) => changes++;

        viewModel.Copy(source);

        Assert.Equal(6, viewModel.SetLampUpTime.Value);
        Assert.True(viewModel.ResetEnabled.Value);
        Assert.True(changes > 0);
        // Copying from a model of another type, or from null, throws ArgumentException.
        Assert.Throws<ArgumentException>(() => viewModel.Copy(new OtherViewModel()));
        Assert.Throws<ArgumentException>(() => viewModel.Copy(null));
    }

    [Fact]
    public void EqualsViewModelFromDevice_ComparesTypeAndValues()
    {
        var viewModel = NewViewModel();
        var fromDevice = NewViewModel();

        Assert.False(viewModel.EqualsViewModelFromDevice(new OtherViewModel(), true, true));
        Assert.True(viewModel.EqualsViewModelFromDevice(fromDevice, true, true));
        fromDevice.ResetEnabled.Value = true;
        Assert.False(viewModel.EqualsViewModelFromDevice(fromDevice, true, true));
    }

    [Fact]
    public void ChangingParameter_RaisesViewModelChanged()
    {
        var viewModel = NewViewModel();
        int changes = 0;
        viewModel.ViewModelChanged += (sender, e) => changes++;

        viewModel.SetLampUpTime.Value = 1;

        // One change of value raises exactly one ViewModelChanged.
        Assert.Equal(1, changes);
    }

    [Fact]
    public void WriteConfiguration_PutsBlockOnNode()
    {
        var viewModel = NewViewModel();
        viewModel.SetLampUpTime.Value = 2;
        viewModel.ResetEnabled.Value = true;

        NewHandler(viewModel).WriteConfiguration();

        // Two hours are written as 7200 seconds, 00 00 1C 20 most significant byte first in bytes
        // 1 to 4, and byte 5 holds the reset flag as 1; the trailing bytes stay zero.
        Assert.Equal(new byte[] { 1, 0, 0, 0x1C, 0x20, 1, 0, 0, 0, 0, 0, 0 }, device.GetBlock(node));
    }

    [Fact]
    public void ReadConfiguration_FillsTempModelOnly()
    {
        var viewModel = NewViewModel();
        var handler = NewHandler(viewModel);
        // Bytes 1 to 4 give 0x1C1F, 7199 seconds, one second short of two hours, which reads back
        // as 1 hour, so the conversion drops the fraction.
        device.SetBlock(node, new byte[] { 1, 0, 0, 0x1C, 0x1F, 1, 0, 0, 0, 0, 0, 0 });

        handler.ReadConfiguration();

        var read = (ResetModulesValuesCommandViewModelData)handler.TempModel;
        Assert.Equal(1, read.SetLampUpTime.Value);
        Assert.True(read.ResetEnabled.Value);
        // The read lands only in TempModel; the handler's own view model keeps its defaults.
        Assert.Equal(0, viewModel.SetLampUpTime.Value);
        Assert.False(viewModel.ResetEnabled.Value);

        viewModel.SetLampUpTime.Value = 5;
        // WriteConfiguration sends the view model's current value, so the change made after the
        // first read is what the second read returns.
        handler.WriteConfiguration();
        handler.ReadConfiguration();
        Assert.Equal(5, ((ResetModulesValuesCommandViewModelData)handler.TempModel).SetLampUpTime.Value);
    }

    [Fact]
    public void GetScript_UnknownIdGivesNull()
    {
        // An id other than the known script name yields null rather than an exception.
        Assert.Null(plugin.GetScript("OtherScript", device));
    }
}
