/*
 * A view model that subscribes its events on construction. Copy detaches them around the base
 * copy, raises a change notification and then reattaches them.
 */
using FeatureGenerics.ViewModel;

namespace FeatureResetModulesValuesCommand
{
    public sealed class ResetModulesValuesCommandViewModel : ResetModulesValuesCommandViewModelData
    {
        public ResetModulesValuesCommandViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            // base.Copy has already raised this event once, with events detached, so each Copy on
            // this type raises it twice.
            InvokeViewModelChanged();
            SubscribeEvents();
        }
    }
}
