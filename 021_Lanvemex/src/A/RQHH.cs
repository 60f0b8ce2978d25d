using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: RQHH.J is the getter of DuplicateTableCounterEvidence.Counter, a delegate that
	/// reads the message's private field counter (RQHH.J.Invoke(this) is the property's whole getter;
	/// TQHH.J writes the same field).
	/// </summary>
	internal static class RQHH
	{
		private static readonly FieldInfo Field = typeof(DuplicateTableCounterEvidence).GetField("counter", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Func<DuplicateTableCounterEvidence, string> J = message => (string)Field.GetValue(message);
	}
}
