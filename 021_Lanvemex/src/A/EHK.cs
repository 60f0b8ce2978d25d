using System.Xml.Linq;
using ProtectionRowsRef = Lanvemex.Vision.Data.ProtectionRowsRef;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EHK.J(protectionRows, element) is protectionRows.Load(element): the
	/// fabric piece item's Load (A/TableItemRefFabricPiece.cs) hands the child element its Save wrote with XHK.J to its
	/// protection rows and stops when that load fails.
	/// </summary>
	internal static class EHK
	{
		public static bool J(ProtectionRowsRef protectionRows, XElement element)
		{
			return protectionRows.Load(element);
		}
	}
}
