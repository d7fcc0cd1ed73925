// Stand-in for the host's communication libraries (CommLayer, CommLayerInterface) and its
// NetworkLayout: only the members that the plug-in and FeatureScript use.
using NetworkLayout;
using System;

namespace NetworkLayout
{
    /// <summary>
    /// A device on the network; the plug-in only passes it on.
    /// </summary>
    public class NetworkNode
    {
    }
}

namespace CommLayer
{
    /// <summary>
    /// A device's reply.
    /// </summary>
    public class CommunicationMessage
    {
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// Where the fade time lies in its memory bank: two bytes, most significant first.
    /// </summary>
    public enum MemBankType
    {
        Startfadeuptime_BANK_OFFSET = 4,
        Startfadeuptime_PARAM_OFFSET = 4,
        Startfadeuptime_PARAM_LENGTH = 2,
    }
}

namespace CommLayerInterface
{
    public enum ReadWriteStatus
    {
        Start,
    }

    /// <summary>
    /// The host's link to the devices: reads, writes, locks and unlocks a node's memory bank.
    /// </summary>
    public interface ICommunicationManager
    {
        byte[] ReadMemoryBank(NetworkNode node, UInt16 bank, byte offset, byte length);
        void WriteMemoryBank(NetworkNode node, UInt16 bank, byte offset, byte[] data);
        void UnlockMemoryBank(NetworkNode node, UInt16 bank);
        void LockMemoryBank(NetworkNode node, UInt16 bank);
    }
}
