/*
 * Internal enum giving six table item properties fixed numbers from 0 to 5.
 */
namespace Lanvemex.Components.Tables.YC2
{
	internal enum TableItemProperty
	{
		ItemColor = 0,
		IsFavorite = 1,
		IsOverwritable = 2,
		IsInSetup = 3,
		SortIndex = 4,
		IsUsedInSintralFunction = 5,
	}
}
