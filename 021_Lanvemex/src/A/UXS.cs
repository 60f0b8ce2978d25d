using Lanvemex.Components.Infrastructure;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UXS.J(messages) is messages.GetEnumerator(): SingleShapeBusiness.ShapeUpdate.cs takes an
	/// IEnumerator<IEvidenceMessageBase> of the form creation's errors (OXS) and walks it with MUJ.
	/// </summary>
	internal static class UXS
	{
		public static IEnumerator<IEvidenceMessageBase> J(IEnumerable<IEvidenceMessageBase> messages)
		{
			return messages.GetEnumerator();
		}
	}
}
