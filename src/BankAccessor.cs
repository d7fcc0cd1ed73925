/*
 * Reads and writes a two-byte value in memory bank 0xB001 of a network node, and reports that bank
 * as the only one it uses. A read passes HandleMessage as the callback, which restores the byte
 * order and records the value as a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

internal class BankAccessor : StartupTimeScriptBase
{
	protected const UInt16 USED_MEMBANK = 0xB001;

	public BankAccessor(ICommunicationManager commManager)
		: base(commManager)
	{
	}

	public override List<UInt16> UsedMemoryBanks()
	{
		List<UInt16> usedMemoryBanks = new List<UInt16>();
		usedMemoryBanks.Add(USED_MEMBANK);
		return usedMemoryBanks;
	}

	protected override void ReadValueFromDevice(NetworkNode node)
	{
		ReadMemoryBank(USED_MEMBANK, (Byte)MemBankType.Startfadeuptime_BANK_OFFSET, (Byte)MemBankType.Startfadeuptime_PARAM_LENGTH, HandleMessage, node);
	}

	protected override void WriteValueToDevice(int value, NetworkNode node)
	{
		// Values outside 0 to 65535 make Convert.ToUInt16 throw OverflowException.
		byte[] valueByte = BitConverter.GetBytes(Convert.ToUInt16(value));

		// On a little-endian host this gives device order, e.g. 300 becomes 0x01, 0x2C.
		Array.Reverse(valueByte);
		byte[] dataToWrite = new byte[(Byte)MemBankType.Startfadeuptime_PARAM_LENGTH];
		dataToWrite[0] = valueByte[0];
		dataToWrite[1] = valueByte[1];
		WriteCommandEntry(USED_MEMBANK, (Byte)MemBankType.Startfadeuptime_PARAM_OFFSET, dataToWrite, node, true);
	}
	protected override void HandleMessage(CommunicationMessage message)
	{
		byte[] data = message.Data;
		// Reversing in place turns device order back into host order before the first two bytes
		// are read.
		Array.Reverse(data);
		UInt16 startFadeUptime = BitConverter.ToUInt16(data, 0);
		AddValueRow(startFadeUptime);
	}
}
