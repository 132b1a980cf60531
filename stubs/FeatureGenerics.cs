// Stand-in for the host program's feature framework (FeatureGenerics): view model, parameters,
// scripts, data handlers and the plug-in interface, with only the members the plug-in uses.
using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureGenerics
{
    public static class FeatureGenericStrings
    {
        public static string ViewModel_Hours
        {
            get { return "h"; }
        }
    }
}

namespace FeatureGenerics.ViewModel
{
    public abstract class Parameter
    {
        protected Parameter(string key, string label)
        {
            Key = key;
            Label = label;
        }

        public string Key { get; private set; }

        public string Label { get; private set; }

        public string Unit { get; set; }

        public event EventHandler ValueChanged;

        protected void InvokeValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public abstract void CopyFrom(Parameter other);

        public abstract bool ValueEquals(Parameter other);
    }

    public class Parameter<T> : Parameter
    {
        private T value;

        public Parameter(string key, string label) : base(key, label)
        {
        }

        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value))
                    return;
                this.value = value;
                InvokeValueChanged();
            }
        }

        public T Min { get; set; }

        public T Max { get; set; }

        public override void CopyFrom(Parameter other)
        {
            var source = (Parameter<T>)other;
            Min = source.Min;
            Max = source.Max;
            Value = source.Value;
        }

        public override bool ValueEquals(Parameter other)
        {
            var source = other as Parameter<T>;
            return source != null && EqualityComparer<T>.Default.Equals(value, source.Value);
        }
    }

    public abstract class FeatureViewModel : ICloneable
    {
        protected FeatureViewModel(string featureId, string readableName, int featureVersion, int? featureIdExtension)
        {
            FeatureId = featureId;
            ReadableName = readableName;
            FeatureVersion = featureVersion;
            FeatureIdExtension = featureIdExtension;
        }

        public string FeatureId { get; private set; }

        public string ReadableName { get; private set; }

        public int FeatureVersion { get; private set; }

        public int? FeatureIdExtension { get; private set; }

        public bool HasEnabled { get; set; }

        public Dictionary<string, Parameter> Parameters { get; protected set; }

        public event EventHandler ViewModelChanged;

        public abstract void InitializeParameterDictionary();

        public abstract object Clone();

        public abstract bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration);

        /// <summary>Copies each parameter of the model, by key, into this model's own parameters.</summary>
        public virtual void Copy(FeatureViewModel model)
        {
            foreach (var parameter in model.Parameters)
                Parameters[parameter.Key].CopyFrom(parameter.Value);
        }

        protected bool EqualsWithParams(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            foreach (var parameter in Parameters)
            {
                Parameter otherParameter;
                if (!other.Parameters.TryGetValue(parameter.Key, out otherParameter) || !parameter.Value.ValueEquals(otherParameter))
                    return false;
            }
            return true;
        }

        protected void InvokeViewModelChanged()
        {
            ViewModelChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void SubscribeEvents()
        {
            foreach (var parameter in Parameters.Values)
                parameter.ValueChanged += OnParameterChanged;
        }

        protected void UnsubscribeEvents()
        {
            foreach (var parameter in Parameters.Values)
                parameter.ValueChanged -= OnParameterChanged;
        }

        private void OnParameterChanged(object sender, EventArgs e)
        {
            InvokeViewModelChanged();
        }
    }
}

namespace FeatureGenerics.Scripts
{
    public abstract class FeatureScript
    {
        protected FeatureScript(ICommunicationManager commManager, object specialParametersObject)
        {
            CommManager = commManager;
        }

        protected ICommunicationManager CommManager { get; private set; }

        protected Dictionary<string, DataTable> FeatureData { get; } = new Dictionary<string, DataTable>();

        /// <summary>Raised with the feature name once a read has filled its data.</summary>
        public event Action<string> FeatureDataReceived;

        public DataTable GetData(string featureName)
        {
            return FeatureData[featureName];
        }

        /// <summary>Runs the action at once; after a read, tells the listeners that data arrived.</summary>
        protected void QueueAction(Action action, string featureName, ReadWriteStatus status, NetworkNode node)
        {
            action();
            if (status == ReadWriteStatus.Read)
                FeatureDataReceived?.Invoke(featureName);
        }
    }
}

namespace FeatureGenerics.DataHandler
{
    public abstract class FeatureDataHandlerBase
    {
        private FeatureScript script;

        protected FeatureDataHandlerBase(FeatureViewModel model, IFeatures feature)
        {
            Model = model;
        }

        public FeatureViewModel Model { get; private set; }

        public FeatureViewModel TempModel { get; private set; }

        public NetworkNode ReadNode { get; set; }

        public NetworkNode WriteNode { get; set; }

        /// <summary>Set by the host; the handler hears the script's data arrival.</summary>
        public FeatureScript Script
        {
            get { return script; }
            set
            {
                if (script != null)
                    script.FeatureDataReceived -= HandleFeatureDataReceived;
                script = value;
                if (script != null)
                    script.FeatureDataReceived += HandleFeatureDataReceived;
            }
        }

        public abstract void ReadConfiguration();

        public abstract void WriteConfiguration();

        public abstract void HandleFeatureDataReceived(string featureName);

        /// <summary>Makes TempModel a fresh clone of Model, then runs the function, so a read lands in TempModel.</summary>
        protected void ExecuteReadWriteFunction(Action function, string featureName)
        {
            TempModel = (FeatureViewModel)Model.Clone();
            function();
        }
    }
}

namespace FeatureGenerics.Interfaces
{
    public interface IFeaturePlugin
    {
        string FeatureId { get; }

        FeatureScript GetScript(string scriptId, ICommunicationManager commManager, Object specialParametersObject = null);

        FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, Object specialParametersObject = null);

        void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null);

        FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null);
    }
}
