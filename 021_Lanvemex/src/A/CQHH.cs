using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: CQHH.J is the setter of IncompatibleYarnCarrierTypesOnTrackEvidence.YcTypes, a delegate that
	/// writes the message's private field ycTypes (CQHH.J.Invoke(this, value) is the property's
	/// whole private setter; HQHH.J reads the same field).
	/// </summary>
	internal static class CQHH
	{
		private static readonly FieldInfo Field = typeof(IncompatibleYarnCarrierTypesOnTrackEvidence).GetField("ycTypes", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Action<IncompatibleYarnCarrierTypesOnTrackEvidence, string> J = (message, value) => Field.SetValue(message, value);
	}
}
