namespace Lanvemex.Components.Business
{
	/// <summary>
	/// Validation rule that refuses an empty value.
	/// </summary>
	[System.Runtime.InteropServices.Guid("1F0D5D10-26E3-407B-B355-2B2AAEDF82F6")]
	public interface IDenyEmptyValueRule : IValidationRule
	{
	}
}
