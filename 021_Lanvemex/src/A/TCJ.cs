namespace A
{
	/// <summary>
	/// A base of the automatic transfer rule (IAutomaticTransferTechnicalRule), beside RCJ and XCJ,
	/// and no caller uses a member of it, so it has none.
	/// </summary>
	public interface TCJ
	{
	}
}
