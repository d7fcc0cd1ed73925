/*
 * Replaces the write so the bank is unlocked, written with big-endian bytes, then locked again.
 */
using System;
using System.Xml.Serialization;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class LockedBankWriter : BankAccessor
{
	internal LockedBankWriter(ICommunicationManager commManager)
		: base(commManager)
	{
	}

	protected override void WriteValueToDevice(int value, NetworkNode node)
	{
		UnlockMemoryBank(USED_MEMBANK, node);
		// In C#'s default unchecked context this cast wraps out-of-range values instead of
		// throwing.
		WriteMemoryBank(USED_MEMBANK, (byte)MemBankType.Startfadeuptime_PARAM_OFFSET, Conversion.ToBigEndianByteArray((UInt16)value), node);
		LockMemoryBank(USED_MEMBANK, node);
	}
}
