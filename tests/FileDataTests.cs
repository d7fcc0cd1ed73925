/*
 * Checks saving to and loading from file data. A valid model saves as one item holding a single
 * row, keyed and named by the level name. An out-of-range model saves nothing and reports the
 * invalid-data error. Loading gives a new model validated against the device range and leaves
 * Model unchanged. Data without the item is refused with that error. Clone, device comparison and
 * Copy are checked last.
 */
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureStartFadeUpTime;
using Utility;
using Utility.AST;
using Utility.Types;
using Xunit;

public class FileDataTests
{
    /// <summary>
    /// Used both as the item's name and as the column holding the value.
    /// </summary>
    private static readonly string Level = FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel;
    /// <summary>
    /// The one error expected whenever file data is refused.
    /// </summary>
    private static readonly string InvalidDataError = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureSet.StartUpFadeTime.FeatureId);

    [Fact]
    public void GetFeatureDataSavesOneRowWithTheValueOnlyForAValidModel()
    {
        Host host = new Host(ScriptType.ASTScriptName_8v1);
        IFileDataHandler fileHandler = (IFileDataHandler)host.Handler;
        Host.FadeTime(host.Model).Value = 300;

        FeatureItemData item = Assert.Single(fileHandler.GetFeatureData(true).ItemData).Value;

        Assert.True(fileHandler.IsDataValidForSaving());
        Assert.Equal(Level, item.ItemName);
        Assert.Equal(1, item.FeatureData.Rows.Count);
        // The cell holds the boxed int 300, which equals 300 here.
        Assert.Equal(300, item.FeatureData.Rows[0][Level]);

        Host.FadeTime(host.Model).Value = ASTFadeTime.Max + 1;

        // 60001 lies outside the range, so the model can no longer be saved and saving yields an
        // empty item set.
        Assert.False(fileHandler.IsDataValidForSaving());
        Assert.Empty(fileHandler.GetFeatureData(true).ItemData);
        Assert.Equal(InvalidDataError, Assert.Single(host.Errors));
    }

    [Fact]
    public void SetFeatureDataLoadsIntoANewModelValidatedAgainstTheDeviceRange()
    {
        // A device maximum of 2000, so 5000 is out of range here even though it is under the fixed
        // 60000.
        Host host = new Host(ScriptType.ASTScriptName_8v1, new DeviceProperties { MaximumAstValue = 2000 });
        IFileDataHandler fileHandler = (IFileDataHandler)host.Handler;
        Host.FadeTime(host.Model).Value = 300;
        FeatureData data = fileHandler.GetFeatureData(true);
        // Changed after saving, so the check below shows loading does not write into Model.
        Host.FadeTime(host.Model).Value = 500;

        FeatureViewModel loaded = fileHandler.SetFeatureData(data, true, true);
        // Edits the saved row in place and loads the same data a second time.
        data.ItemData[Level].FeatureData.Rows[0][Level] = 5000;
        FeatureViewModel outOfRange = fileHandler.SetFeatureData(data, true, true);

        Assert.Equal((300, true), (Host.FadeTime(loaded).Value, loaded.IsValid));
        Assert.Equal((5000, false), (Host.FadeTime(outOfRange).Value, outOfRange.IsValid));
        Assert.Equal(500, Host.FadeTime(host.Model).Value);
        // An out-of-range value loads as a model marked not valid rather than as an error.
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void SetFeatureDataRefusesDataWithoutTheItem()
    {
        Host host = new Host(ScriptType.ASTScriptName_8v1);

        // A FeatureData with no items at all.
        Assert.Null(((IFileDataHandler)host.Handler).SetFeatureData(new FeatureData(FeatureSet.StartUpFadeTime.FeatureId, null, 1), true, true));
        Assert.Equal(InvalidDataError, Assert.Single(host.Errors));
    }

    [Fact]
    public void CompareCopyAndCloneWithTheDeviceModel()
    {
        FeatureViewModel model = new Host(ScriptType.ASTScriptName_8v1).Model;
        int changes = 0;
        model.ViewModelChanged += (sender, e) => changes++;

        FeatureViewModel clone = (FeatureViewModel)model.Clone();

        Assert.IsType<AdjustableStartupTimeViewModelData>(clone);
        Assert.True(model.EqualsViewModelFromDevice(clone, true, true));
        Assert.False(model.EqualsViewModelFromDevice(new OtherViewModel(), true, true));

        // Only the clone changes, so the clone's parameter is not shared with the model.
        Host.FadeTime(clone).Value = 400;

        Assert.False(model.EqualsViewModelFromDevice(clone, true, true));

        model.Copy(clone);

        Assert.Equal(400, Host.FadeTime(model).Value);
        // Expects ViewModelChanged on the model twice from the Copy of 400, and none from editing
        // the clone.
        Assert.Equal(2, changes);
    }
}
