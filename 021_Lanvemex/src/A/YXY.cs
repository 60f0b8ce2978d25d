using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YXY.J(number) is Convert.ToByte(number): the shape lines business
	/// (A/ShapeLines.LineRecords.cs) compares the sub number XXY gives as a byte ((byte)YXY.J(XXY.J(key))).
	/// </summary>
	internal static class YXY
	{
		public static byte J(ushort value)
		{
			return Convert.ToByte(value);
		}
	}
}
