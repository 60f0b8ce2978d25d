using System;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AEJ.J(number) is Enum.ToObject(typeof(ShapeMainLineType), number): the
	/// shape lines business's filter HH (A/ShapeLines.LineRecords.cs) compares AEJ.J(VYZ.J(line)) with a
	/// ShapeMainLineType constant.
	/// </summary>
	internal static class AEJ
	{
		public static ShapeMainLineType J(ushort value)
		{
			return (ShapeMainLineType)Enum.ToObject(typeof(ShapeMainLineType), value);
		}
	}
}
