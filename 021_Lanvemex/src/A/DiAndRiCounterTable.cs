namespace A
{
	/// <summary>
	/// The counter table of the knitting and pattern elements placed while a form is created, which
	/// the form creation state (OVV) carries as CurrentKeAndNaTable. No caller uses a member of it.
	/// </summary>
	internal sealed class DiAndRiCounterTable
	{
	}
}
