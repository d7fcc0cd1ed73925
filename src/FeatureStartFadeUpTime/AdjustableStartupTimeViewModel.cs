/*
 * Sealed view model for the start-up fade time that re-registers its event subscriptions around
 * each copy and raises a change notification afterwards.
 */
using FeatureGenerics.ViewModel;

namespace FeatureStartFadeUpTime
{
    public sealed class AdjustableStartupTimeViewModel : AdjustableStartupTimeViewModelData
    {
        public AdjustableStartupTimeViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Handlers are detached while base.Copy overwrites state, then re-attached before
            // InvokeViewModelChanged runs.
            UnsubscribeEvents();

            base.Copy(model);

            SubscribeEvents();

            InvokeViewModelChanged(false);
        }
    }
}
