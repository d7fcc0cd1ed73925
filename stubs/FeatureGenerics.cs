// Stand-in for the host's FeatureGenerics library: its shared strings and the plug-in interface.
using CommLayerInterface;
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
        public const string ViewModel_MilliSeconds = "ms";
        public const string DataHandler_Error_FeatureDataIsInvalid = "The data of feature {0} is invalid.";
        public const string Script_FeatureValueNotWithinRange = "The value of {0} in {1} is not within its range.";
        public const string Validator_ViewModelIsNull = "The view model is null.";
        public const string Validator_ViewModelTypeIncorrect = "The view model of feature {0} is of the wrong type.";
    }
}

namespace FeatureGenerics.Interfaces
{
    public interface IFeatures
    {
    }

    /// <summary>
    /// What the host calls on a feature plug-in.
    /// </summary>
    public interface IFeaturePlugin
    {
        string FeatureId { get; }
        FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null);
        FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null);
        void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null);
        FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null);
    }
}
