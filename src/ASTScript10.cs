using CommLayerInterface;

/// <summary>
/// Protocol 10 reads and writes the fade time as 8v2 does.
/// </summary>
internal class ASTScript10 : LockedBankWriter
{
	internal ASTScript10(ICommunicationManager commManager)
		: base(commManager)
	{
	}
}
