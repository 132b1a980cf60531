/*
 * Gives the host the pieces of the reset-modules-values feature: a device script built on the
 * communication manager, a view model, and a data handler bound to that view model. The view model
 * always takes its id and short name from FeatureSet, whatever featureId or readableName is
 * passed. The handler is given the view model cast with "as", so a view model of another type
 * reaches it as null.
 */
using System;
using System.Collections.Concurrent;
using CommLayer;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using DeviceLayerInterface;
using Utility;

namespace FeatureResetModulesValuesCommand
{
    public  class FeatureResetModulesValuesCommand : IFeaturePlugin
    {
        public string FeatureId
        {
            get { return FeatureSet.ResetModulesValuesCommand.FeatureId; }
        }

        /// <summary>
        /// Only the id "ResetModulesValuesCommandScript" yields a script; any other id, including
        /// null, returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, Object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case "ResetModulesValuesCommandScript":
                    return new ResetModulesValuesCommandScript(commManager);
            }
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, Object specialParametersObject = null)
        {
            return new ResetModulesValuesCommandViewModel(FeatureSet.ResetModulesValuesCommand.FeatureId, FeatureSet.ResetModulesValuesCommand.ShortName, featureVersion);
        }

        /// <summary>
        /// Does nothing, so the defaults set in the view model constructor stay in place.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {            
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new ResetModulesValuesCommandDataHandler(viewModel as ResetModulesValuesCommandViewModel);
        }
    }
}
