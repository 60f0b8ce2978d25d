namespace Lanvemex.Components.Business
{
	/// <summary>
	/// Validation rule for the order of a multi-system transfer.
	/// </summary>
	public interface ITransferMultiSystemOrderRule : IValidationRule
	{
	}
}
