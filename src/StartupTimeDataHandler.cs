/*
 * Moves the fade-time value between the view model, saved files and the device. GetFeatureData and
 * SetFeatureData convert the value to and from a one-column, one-row DataTable keyed by the
 * StartUpFadeTimeLevel name, and the file load never modifies the live Model but returns a
 * validated clone. Reads and writes go through the feature's script, and values received from the
 * device land in TempModel rather than Model.
 */
using CommLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureStartFadeUpTime;
using System.Data;
using FeatureInformation = Utility.FeatureSet;

internal class StartupTimeDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public StartupTimeDataHandler(AdjustableStartupTimeViewModel viewModel)
        : base(viewModel, FeatureInformation.StartUpFadeTime)
    {
    }

    private AdjustableStartupTimeViewModelData Model
    {
        get { return (AdjustableStartupTimeViewModelData)base.Model; }
    }

    private AdjustableStartupTimeViewModelData TempModel
    {
        get { return (AdjustableStartupTimeViewModelData)base.TempModel; }
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Model.IsValid)
        {
            string errorMessage = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);

            InvokeErrorMessage(errorMessage);

            // An invalid model still yields a FeatureData object, but with no item entries, after
            // the error message is raised.
            return featureData;
        }

        // Build the ast data.
        DataTable astTable = new DataTable();
        // The column name matches the item name so SetFeatureData can read the value back with
        // that same key.
        astTable.Columns.Add(FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel, typeof(int));
        astTable.Rows.Add(Model.AstValue.Value);

        FeatureItemData itemData = new FeatureItemData();
        itemData.ItemName = FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel;
        itemData.FeatureData = astTable;

        featureData.ItemData.Add(itemData.ItemName, itemData);

        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        if (!data.ItemData.ContainsKey(FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel))
        {
            string errorMessage = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            InvokeErrorMessage(errorMessage);
            return null;
        }

        // Cloning leaves the current Model untouched; the caller receives the loaded copy.
        AdjustableStartupTimeViewModelData newModel = (AdjustableStartupTimeViewModelData)Model.Clone();

        // Load the ast data.
        DataTable astTable = data.ItemData[FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel].FeatureData;            

        // Only row 0 is read, so the table needs at least one row, and the cell must hold a boxed
        // int for the cast to succeed.
        newModel.AstValue.Value = (int)astTable.Rows[0][FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel];            

        newModel.Validate();

        return newModel;
    }

    /// <summary>
    /// The read configuration routine for the Adjustable start-up time feature.
    /// </summary>
    public override void ReadConfiguration()
    {
        StartupTimeScriptBase astScript = ((StartupTimeScriptBase)Script);

        // RefreshFromNode clears the script's table and queues the read; the result arrives later
        // through HandleFeatureDataReceived.
        ExecuteReadWriteFunction(() => astScript.RefreshFromNode(ReadNode), FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel);
    }

    /// <summary>
    /// The write configuration routine for the Adjustable start-up time feature.
    /// </summary>
    public override void WriteConfiguration()
    {
        StartupTimeScriptBase astScript = ((StartupTimeScriptBase)Script);

        // SetValueAndWrite throws ArgumentException for values below 0 or above ASTFadeTime.Max
        // before anything is queued.
        ExecuteReadWriteFunction(() => astScript.SetValueAndWrite(Model.AstValue.Value, WriteNode), FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel);
    }

    /// <summary>
    /// An event-handler for when any data has been received from the device.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // GetData is fetched for every feature name, but only the fade-time level name updates
        // TempModel; other names are ignored.
        DataTable dataTable = Script.GetData(featureName);

        if (featureName == FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel)
        {
            TempModel.AstValue.Value = (int)dataTable.Rows[0][FeatureInformation.StartUpFadeTime.StartUpFadeTimeLevel];
        }
    }
}
