namespace Lanvemex.Components.Business
{
	/// <summary>
	/// Validation rule that refuses an empty value.
	/// </summary>
	public interface IDenyEmptyValueRule : IValidationRule
	{
	}
}
