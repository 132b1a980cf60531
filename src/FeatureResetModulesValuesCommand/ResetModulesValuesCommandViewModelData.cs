/*
 * A data-only view model with two parameters in the Parameters dictionary: a lamp up time in whole
 * hours and a reset-enabled flag, both keyed by ParameterKeys strings. The public constructor
 * builds the dictionary and sets defaults. Clone uses the private copy constructor, which builds a
 * fresh dictionary and fills it from the source through FeatureViewModel.Copy. The typed
 * properties cast dictionary entries, so InitializeParameterDictionary must have run before either
 * is read.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;

namespace FeatureResetModulesValuesCommand
{
    /// <summary>
    ///     View model holding data only without subscribed events. Used for handling local features data
    /// </summary>
    public class ResetModulesValuesCommandViewModelData : FeatureViewModel
    {
        public ResetModulesValuesCommandViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            ResetFeatureEnabled();
        }

        /// <summary>
        /// Skips ResetFeatureEnabled because every value comes from the source. Calling base.Copy
        /// directly bypasses this class's override, so no type check runs and no change event is
        /// raised.
        /// </summary>
        private ResetModulesValuesCommandViewModelData(ResetModulesValuesCommandViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            base.Copy(model);
        }

        #region Node Access

        public Parameter<int> SetLampUpTime
        {
            // The cast holds only while InitializeParameterDictionary stores a Parameter<int>
            // under this key. Changing either type means changing both places.
            get { return (Parameter<int>)Parameters[ParameterKeys.SetLampUpTimeKey]; }
        }

        public Parameter<bool> ResetEnabled
        {
            get { return (Parameter<bool>)Parameters[ParameterKeys.ResetEnabledKey]; }
        }

        #endregion

        public override object Clone()
        {
            return new ResetModulesValuesCommandViewModelData(this);
        }

        /// <summary>
        /// A null other or one of another type gives false before any parameter is compared. The
        /// two flags pass unchanged to EqualsWithParams.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var castOther = other as ResetModulesValuesCommandViewModelData;
            if (castOther == null)
                return false;

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copy the content of the view model
        /// </summary>
        /// <param name="model">Model to copy</param>
        public override void Copy(FeatureViewModel model)
        {
            var castedModel = model as ResetModulesValuesCommandViewModelData;
            // "as" also yields null for a null model, so null input throws this ArgumentException
            // too.
            if (castedModel == null)
                throw new ArgumentException("Invalid model type for copy");

            base.Copy(model);

            InvokeViewModelChanged();
        }
        #region Parameter Dictionary

        /// <summary>
        /// Sealed because both constructors call it, so a derived type cannot replace it. Each call
        /// builds a new dictionary, which drops any values held before.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> parameterDictionary = new Dictionary<string, Parameter>();

            // The label is read from the resource string "SetLampUpTime" in the current
            // ResourceCulture, and the unit marks the value as hours.
            parameterDictionary.Add(ParameterKeys.SetLampUpTimeKey, new Parameter<int>(ParameterKeys.SetLampUpTimeKey, Strings.SetLampUpTimeLabel){Unit = FeatureGenericStrings.ViewModel_Hours});
            // The flag has an empty label.
            parameterDictionary.Add(ParameterKeys.ResetEnabledKey, new Parameter<bool>(ParameterKeys.ResetEnabledKey, ""));
            Parameters = parameterDictionary;
        }

        private void ResetFeatureEnabled()
        {
            // Defaults: HasEnabled off, lamp time 0 within the range 0 to int.MaxValue, and reset
            // flag false.
            HasEnabled = false;           
            SetLampUpTime.Min = 0;
            ResetEnabled.Value = false;
            SetLampUpTime.Max = int.MaxValue;
            SetLampUpTime.Value = 0;
        }

        #endregion

        #region Constants

        /// <summary>
        /// Contains constants that are generated for one time for properties available in data view model.
        /// </summary>
        static class ParameterKeys
        {
            /// <summary>
            /// Each getter returns the same literal, which serves as both the dictionary key and
            /// the Parameter name.
            /// </summary>
            public static string SetLampUpTimeKey
            {
                get { return "SetLampUpTime"; }
            }
            public static string ResetEnabledKey
            {
                get { return "ResetEnabled"; }
            }
        }
        #endregion
    }
}
