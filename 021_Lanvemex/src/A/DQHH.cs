using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: DQHH.J is the setter of DuplicateTableIndexEvidence.Table, a delegate that
	/// writes the message's private field table (DQHH.J.Invoke(this, value) is the property's
	/// whole private setter; VQHH.J reads the same field).
	/// </summary>
	internal static class DQHH
	{
		private static readonly FieldInfo Field = typeof(DuplicateTableIndexEvidence).GetField("table", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Action<DuplicateTableIndexEvidence, string> J = (message, value) => Field.SetValue(message, value);
	}
}
