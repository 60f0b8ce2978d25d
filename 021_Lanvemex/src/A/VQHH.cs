using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: VQHH.J is the getter of DuplicateTableIndexEvidence.Table, a delegate that
	/// reads the message's private field table (VQHH.J.Invoke(this) is the property's whole getter;
	/// DQHH.J writes the same field).
	/// </summary>
	internal static class VQHH
	{
		private static readonly FieldInfo Field = typeof(DuplicateTableIndexEvidence).GetField("table", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Func<DuplicateTableIndexEvidence, string> J = message => (string)Field.GetValue(message);
	}
}
