using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: PQHH.J is the getter of YarnCarrierTypesNotAllowedEvidence.YcTypes, a delegate that
	/// reads the message's private field ycTypes (PQHH.J.Invoke(this) is the property's whole getter;
	/// AQHH.J writes the same field).
	/// </summary>
	internal static class PQHH
	{
		private static readonly FieldInfo Field = typeof(YarnCarrierTypesNotAllowedEvidence).GetField("ycTypes", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Func<YarnCarrierTypesNotAllowedEvidence, string> J = message => (string)Field.GetValue(message);
	}
}
