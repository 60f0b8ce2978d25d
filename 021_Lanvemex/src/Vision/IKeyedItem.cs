/*
 * Defines a GUID-tagged interface for items with a Key32 key, enabled and modified flags, and
 * activation calls.
 */
namespace Vision
{
	[System.Runtime.InteropServices.Guid("FE9C4563-7FDD-48B6-AEB4-15B32021DC27")]
	public interface IKeyedItem
	{
		Lanvemex.Components.Data.Key32 Key { get; set; }
		bool IsEnabled { get; set; }
		bool IsModified { get; }
		void Activate();
		void Deactivate();
	}
}
