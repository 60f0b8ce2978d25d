using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: AQHH.J is the setter of YarnCarrierTypesNotAllowedEvidence.YcTypes, a delegate that
	/// writes the message's private field ycTypes (AQHH.J.Invoke(this, value) is the property's
	/// whole private setter; PQHH.J reads the same field).
	/// </summary>
	internal static class AQHH
	{
		private static readonly FieldInfo Field = typeof(YarnCarrierTypesNotAllowedEvidence).GetField("ycTypes", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Action<YarnCarrierTypesNotAllowedEvidence, string> J = (message, value) => Field.SetValue(message, value);
	}
}
