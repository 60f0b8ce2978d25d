namespace A
{
	/// <summary>
	/// Base of the technique rule interfaces (RCJ, the yarn carrier rule, the HL/HR and YD
	/// optimisation rule, the automatic transfer rule), and no caller uses a member of it, so it
	/// has none.
	/// </summary>
	public interface XCJ
	{
	}
}
