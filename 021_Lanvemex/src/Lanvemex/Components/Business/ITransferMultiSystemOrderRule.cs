namespace Lanvemex.Components.Business
{
	/// <summary>
	/// Validation rule for the order of a multi-system transfer.
	/// </summary>
	[System.Runtime.InteropServices.Guid("5A72ED7C-58C6-426F-94CD-ACBF0BC43099")]
	public interface ITransferMultiSystemOrderRule : IValidationRule
	{
	}
}
