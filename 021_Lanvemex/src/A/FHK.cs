using Lanvemex.Components.Data.PatternData.Start;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FHK.J(startData, element) is startData.Load(element): the fabric piece
	/// item's Load (A/TableItemRefFabricPiece.cs) hands the child element its Save wrote with NHK.J to its start data and stops
	/// when that load fails.
	/// </summary>
	internal static class FHK
	{
		public static bool J(IStartDataRef startData, XElement element)
		{
			return startData.Load(element);
		}
	}
}
