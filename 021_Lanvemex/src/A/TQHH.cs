using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: TQHH.J is the setter of DuplicateTableCounterEvidence.Counter, a delegate that
	/// writes the message's private field counter (TQHH.J.Invoke(this, value) is the property's
	/// whole private setter; RQHH.J reads the same field).
	/// </summary>
	internal static class TQHH
	{
		private static readonly FieldInfo Field = typeof(DuplicateTableCounterEvidence).GetField("counter", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Action<DuplicateTableCounterEvidence, string> J = (message, value) => Field.SetValue(message, value);
	}
}
