using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QRZ.J() is a new List<ITableItemRefShapeLine>: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) collects lines into it and returns it as an IList, calling Any(), First() and
	/// Last() on it.
	/// </summary>
	internal static class QRZ
	{
		public static List<ITableItemRefShapeLine> J()
		{
			return new List<ITableItemRefShapeLine>();
		}
	}
}
