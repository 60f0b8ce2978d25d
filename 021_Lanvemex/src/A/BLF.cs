using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BLF.WH(source) is source.TableItemDimensioningViewModel.
	/// ShapeSizeItemSource.HasDimensioning calls it to tell whether the dimensioning constructor
	/// built the object, the only one that sets that field.
	/// </summary>
	internal static class BLF
	{
		public static ITableItemDimensioningViewModel WH(ShapeSizeItemSource source)
		{
			return source.TableItemDimensioningViewModel;
		}
	}
}
