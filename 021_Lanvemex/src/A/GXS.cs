using Lanvemex.Components.Infrastructure;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXS.J(messages) is messages.Current: SingleShapeBusiness.ShapeUpdate.cs hands the current
	/// form creation message to YQT (the output window message) while MUJ moves the enumerator on.
	/// </summary>
	internal static class GXS
	{
		public static IEvidenceMessageBase J(IEnumerator<IEvidenceMessageBase> messages)
		{
			return messages.Current;
		}
	}
}
