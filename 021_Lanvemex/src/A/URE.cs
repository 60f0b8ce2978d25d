using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: URE.J(gradingData) is gradingData.TableDimensioningViewModel:
	/// SingleShapeBusiness.cs and FabricPieceBusiness.ImageCopy.cs take the dimensionings (ITableItemDimensioningViewModel) of its items (QEE)
	/// from the grading data (XBJ).
	/// </summary>
	internal static class URE
	{
		public static ITableDimensioningViewModel J(IGradingDataViewModel gradingData)
		{
			return gradingData.TableDimensioningViewModel;
		}
	}
}
