using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: JQHH.J is the getter of DuplicateTableIndexEvidence.Index, a delegate that
	/// reads the message's private field index (JQHH.J.Invoke(this) is the property's whole getter;
	/// YQHH.J writes the same field).
	/// </summary>
	internal static class JQHH
	{
		private static readonly FieldInfo Field = typeof(DuplicateTableIndexEvidence).GetField("index", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Func<DuplicateTableIndexEvidence, ushort> J = message => (ushort)Field.GetValue(message);
	}
}
