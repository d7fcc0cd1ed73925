/*
 * A test fixture that wires the plug-in as a host would, against one simulated device and one
 * node. Every error message is collected in Errors. FadeTime reaches the fade-time parameter of a
 * StartFadeUpTime model. OtherViewModel is a model of another feature, used where the tests need a
 * model of the wrong type.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureStartFadeUpTime;
using NetworkLayout;
using System.Collections.Generic;
using Plugin = FeatureStartFadeUpTime.FeatureStartFadeUpTime;

/// <summary>
/// Joins the plug-in's parts as the host does, with the device stand-in and one node.
/// </summary>
internal sealed class Host
{
    public readonly Plugin Plugin = new Plugin();
    public readonly DeviceSimulator Device = new DeviceSimulator();
    public readonly NetworkNode Node = new NetworkNode();
    public readonly List<string> Errors = new List<string>();
    public readonly FeatureViewModel Model;
    public readonly FeatureDataHandlerBase Handler;

    /// <summary>
    /// Properties default to null, which keeps the fixed range. The model is initialized before the
    /// handler is made from it.
    /// </summary>
    public Host(string scriptId, DeviceProperties properties = null)
    {
        Model = Plugin.GetViewModel(1);
        Plugin.InitializeViewModel(properties, Model);
        Handler = Plugin.GetDataHandler(Model);
        Handler.Script = Plugin.GetScript(scriptId, Device);
        Handler.ReadNode = Node;
        Handler.WriteNode = Node;
        // Errors.Add is used as the handler, so each message is appended in the order it is
        // raised.
        Handler.ErrorMessage += Errors.Add;
    }

    public static Parameter<int> FadeTime(FeatureViewModel model)
    {
        // The cast throws InvalidCastException for a model of another type.
        return ((AdjustableStartupTimeViewModelData)model).AstValue;
    }
}

/// <summary>
/// A view model of another feature.
/// </summary>
internal sealed class OtherViewModel : FeatureViewModel
{
    public OtherViewModel()
        : base("Other", "Other", 1, null)
    {
        // Needed because Parameters is otherwise null.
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
        // Never equal to anything, so comparing against it is always false.
        return false;
    }
}
