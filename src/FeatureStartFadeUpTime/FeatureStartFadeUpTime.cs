/*
 * Plugin entry point that hands the framework the parts of the start-up fade time feature: a
 * device script chosen by script id, a view model, a binder step that applies device limits, and a
 * data handler. GetViewModel always uses the fixed feature id and short name from
 * FeatureSet.StartUpFadeTime, taking only featureVersion from its arguments.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using Utility.Types;

namespace FeatureStartFadeUpTime
{
    public class FeatureStartFadeUpTime : IFeaturePlugin
    {

        public string FeatureId
        {
            get { return FeatureSet.StartUpFadeTime.FeatureId; }
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Three script ids are recognised; any other id, including null, falls through to a
            // null result.
            if (scriptId == ScriptType.ASTScriptName_8v1)
            {
                return new BankAccessor(commManager);
            }
            else if (scriptId == ScriptType.ASTScriptName_8v2)
            {
                return new LockedBankWriter(commManager);
            }
            else if (scriptId == ScriptType.ASTScriptName_10v1)
            {
                return new ASTScript10(commManager);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new AdjustableStartupTimeViewModel(FeatureSet.StartUpFadeTime.FeatureId, FeatureSet.StartUpFadeTime.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            StartupTimeViewModelBinder.ApplyProperties(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as-cast passes null to the handler when the view model is of another type.
            return new StartupTimeDataHandler(viewModel as AdjustableStartupTimeViewModel);
        }
    }
}
