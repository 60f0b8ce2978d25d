using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NRE.J(item) is item.Key: SingleShapeBusiness.DependentGradingPoints.cs compares its Key with a
	/// dimensioning's start and end point keys (CZE, HZE) and hands a line's to IShapeLines'
	/// GetNextLine/GetPreviousLine as the line key.
	/// </summary>
	internal static class NRE
	{
		public static Key16 J(ITableItemRefBaseViewModel item)
		{
			return item.Key;
		}
	}
}
