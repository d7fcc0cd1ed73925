/*
 * Base for the fade-time device scripts: it owns one DataTable named and keyed by
 * StartUpFadeTimeLevel with a single int column, and queues reads and writes whose device exchange
 * subclasses implement. Subclasses can record results through AddValueRow, and each read or write
 * first clears the table so that row 0 afterwards holds only the newest value.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Data;
using Utility;
using Utility.AST;

internal abstract class StartupTimeScriptBase : FeatureScript
{
    /// <summary>
    /// StartupTimeScriptBase
    /// </summary>
    /// <param name="commManager">Instance of the communicationManager object as passed from the framework</param>
    protected StartupTimeScriptBase(ICommunicationManager commManager)
        : base(commManager, null)
    {
        DataTable astTable = new DataTable(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel);

        astTable.Columns.Add(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, typeof(int));

        FeatureData.Add(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, astTable);
    }

    internal void RefreshFromNode(NetworkNode node)
    {
        FeatureData[FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel].Clear();

        QueueAction(() => ReadValueFromDevice(node), FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, CommLayerInterface.ReadWriteStatus.Start, node);
    }

    internal void SetValueAndWrite(int astValue, NetworkNode node)
    {
        // Inclusive range: if Max were 100, then 100 passes while 101 or -1 throw; the lower bound
        // is 0, not ASTFadeTime.Min.
        if (astValue < 0 || astValue > ASTFadeTime.Max)
        {
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.StartUpFadeTime.ShortName, FeatureGenerics.FeatureGenericStrings.ViewModel_MilliSeconds));
        }

        // The clear comes after the range check, so a rejected value leaves the previous rows in
        // place.
        FeatureData[FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel].Clear();

        QueueAction(() => WriteValueToDevice(astValue, node), FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, CommLayerInterface.ReadWriteStatus.Start, node);
    }

    protected void AddValueRow(int astValue)
    {
        FeatureData[FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel].Rows.Add(astValue);
    }

    protected abstract void ReadValueFromDevice(NetworkNode node);
    protected abstract void WriteValueToDevice(int value, NetworkNode node);
    protected abstract void HandleMessage(CommunicationMessage message);
}
