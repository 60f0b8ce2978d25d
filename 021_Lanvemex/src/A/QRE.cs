using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QRE.J(dimensioning, size) sets item.SizeKey: the template 73, the
	/// readable copy of the pooled template 77, sets the dimensioning's size key from the same text.
	/// </summary>
	internal static class QRE
	{
		public static void J(ITableItemRefDimensioning item, Guid size)
		{
			item.SizeKey = size;
		}
	}
}
