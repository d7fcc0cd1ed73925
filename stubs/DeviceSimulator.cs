// Stand-in for the lighting devices behind the host's communication link: it keeps each node's
// memory banks as bytes, each bank locked until it is unlocked.
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;

namespace CommLayer
{
    public class DeviceSimulator : ICommunicationManager
    {
        public const int BankSize = 16;

        private readonly Dictionary<(NetworkNode, UInt16), byte[]> banks = new Dictionary<(NetworkNode, UInt16), byte[]>();
        private readonly HashSet<(NetworkNode, UInt16)> unlockedBanks = new HashSet<(NetworkNode, UInt16)>();

        /// <summary>
        /// The bank's bytes, made on first use; a caller may set them in place.
        /// </summary>
        public byte[] Bank(NetworkNode node, UInt16 bank)
        {
            if (!banks.TryGetValue((node, bank), out byte[] bytes))
            {
                bytes = new byte[BankSize];
                banks.Add((node, bank), bytes);
            }

            return bytes;
        }

        public bool IsLocked(NetworkNode node, UInt16 bank)
        {
            return !unlockedBanks.Contains((node, bank));
        }

        /// <summary>
        /// Reading works whether the bank is locked or not.
        /// </summary>
        public byte[] ReadMemoryBank(NetworkNode node, UInt16 bank, byte offset, byte length)
        {
            byte[] data = new byte[length];
            Array.Copy(Bank(node, bank), offset, data, 0, length);
            return data;
        }

        /// <summary>
        /// A write to a locked bank is refused.
        /// </summary>
        public void WriteMemoryBank(NetworkNode node, UInt16 bank, byte offset, byte[] data)
        {
            if (IsLocked(node, bank))
            {
                throw new InvalidOperationException(string.Format("Memory bank 0x{0:X4} is locked.", bank));
            }

            data.CopyTo(Bank(node, bank), offset);
        }

        public void UnlockMemoryBank(NetworkNode node, UInt16 bank)
        {
            unlockedBanks.Add((node, bank));
        }

        public void LockMemoryBank(NetworkNode node, UInt16 bank)
        {
            unlockedBanks.Remove((node, bank));
        }
    }
}
