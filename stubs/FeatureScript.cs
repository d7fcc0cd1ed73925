// Stand-in for the host's FeatureGenerics.Scripts: the base of a protocol script, which runs its
// reads and writes through the ICommunicationManager.
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;

namespace FeatureGenerics.Scripts
{
    public abstract class FeatureScript
    {
        private readonly ICommunicationManager commManager;
        private string queuedFeatureName;

        protected FeatureScript(ICommunicationManager commManager, object specialParametersObject)
        {
            this.commManager = commManager;
        }

        /// <summary>
        /// Raised with the queued feature name once a device's reply has been handled.
        /// </summary>
        public event Action<string> FeatureDataReceived;

        protected Dictionary<string, DataTable> FeatureData { get; } = new Dictionary<string, DataTable>();

        public DataTable GetData(string featureName)
        {
            return FeatureData[featureName];
        }

        public abstract List<UInt16> UsedMemoryBanks();

        /// <summary>
        /// Runs the action at once, which keeps the order with the device stand-in.
        /// </summary>
        protected void QueueAction(Action action, string featureName, ReadWriteStatus status, NetworkNode node)
        {
            queuedFeatureName = featureName;
            action();
        }

        protected void ReadMemoryBank(UInt16 bank, byte offset, byte length, Action<CommunicationMessage> handler, NetworkNode node)
        {
            handler(new CommunicationMessage { Data = commManager.ReadMemoryBank(node, bank, offset, length) });
            FeatureDataReceived?.Invoke(queuedFeatureName);
        }

        protected void WriteMemoryBank(UInt16 bank, byte offset, byte[] data, NetworkNode node)
        {
            commManager.WriteMemoryBank(node, bank, offset, data);
        }

        protected void UnlockMemoryBank(UInt16 bank, NetworkNode node)
        {
            commManager.UnlockMemoryBank(node, bank);
        }

        protected void LockMemoryBank(UInt16 bank, NetworkNode node)
        {
            commManager.LockMemoryBank(node, bank);
        }

        /// <summary>
        /// With unlock set, the bank is unlocked for this write and locked again after it.
        /// </summary>
        protected void WriteCommandEntry(UInt16 bank, byte offset, byte[] data, NetworkNode node, bool unlock)
        {
            if (unlock)
            {
                UnlockMemoryBank(bank, node);
            }

            WriteMemoryBank(bank, offset, data, node);

            if (unlock)
            {
                LockMemoryBank(bank, node);
            }
        }
    }
}
