namespace Lanvemex.Vision.TechRules
{
	/// <summary>
	/// Base of the technic rules' shared interfaces (IOriginInternalRule, IYarnCarriers): the
	/// access to a rule's tool status. No member of it is used.
	/// </summary>
	public interface ITechRuleToolStatusAccess
	{
	}

	/// <summary>
	/// Base of the technic rules' shared interfaces (IOriginInternalRule, IYarnCarriers): the query
	/// of the mode 03 and negative request state. No member of it is used.
	/// </summary>
	public interface IMode03AndNegativeRequestStateQueryable
	{
	}
}
