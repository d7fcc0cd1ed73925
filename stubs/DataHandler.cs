// Stand-in for the host's FeatureGenerics.DataHandler: the base of a feature's data handler and the
// file data it saves and loads.
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using Utility;

namespace FeatureGenerics.DataHandler
{
    public class FeatureItemData
    {
        public string ItemName { get; set; }
        public DataTable FeatureData { get; set; }
    }

    /// <summary>
    /// One feature's data in a file, an item a name.
    /// </summary>
    public class FeatureData
    {
        public FeatureData(string featureId, int? featureIdExtension, int featureVersion)
        {
            FeatureId = featureId;
            FeatureIdExtension = featureIdExtension;
            FeatureVersion = featureVersion;
        }

        public string FeatureId { get; }
        public int? FeatureIdExtension { get; }
        public int FeatureVersion { get; }
        public Dictionary<string, FeatureItemData> ItemData { get; } = new Dictionary<string, FeatureItemData>();
    }

    public interface IFileDataHandler
    {
        bool IsDataValidForSaving();
        FeatureData GetFeatureData(bool allowSaving);
        FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration);
    }

    public abstract class FeatureDataHandlerBase
    {
        private FeatureScript script;

        protected FeatureDataHandlerBase(FeatureViewModel model, FeatureInfo feature)
        {
            Model = model;
            TempModel = (FeatureViewModel)model.Clone();
            FeatureId = feature.FeatureId;
        }

        public event Action<string> ErrorMessage;

        public string FeatureId { get; }
        public FeatureViewModel Model { get; }

        /// <summary>
        /// A clone of Model, which device reads fill.
        /// </summary>
        public FeatureViewModel TempModel { get; }

        public NetworkNode ReadNode { get; set; }
        public NetworkNode WriteNode { get; set; }

        /// <summary>
        /// Set by the host; the script's data-arrived notice goes to HandleFeatureDataReceived.
        /// </summary>
        public FeatureScript Script
        {
            get { return script; }
            set
            {
                script = value;
                script.FeatureDataReceived += HandleFeatureDataReceived;
            }
        }

        public abstract void ReadConfiguration();
        public abstract void WriteConfiguration();
        public abstract void HandleFeatureDataReceived(string featureName);

        /// <summary>
        /// Runs the action; an exception becomes an error message.
        /// </summary>
        protected void ExecuteReadWriteFunction(Action action, string featureName)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                InvokeErrorMessage(exception.Message);
            }
        }

        protected void InvokeErrorMessage(string message)
        {
            ErrorMessage?.Invoke(message);
        }
    }
}
