using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: YQHH.J is the setter of DuplicateTableIndexEvidence.Index, a delegate that
	/// writes the message's private field index (YQHH.J.Invoke(this, value) is the property's
	/// whole private setter; JQHH.J reads the same field).
	/// </summary>
	internal static class YQHH
	{
		private static readonly FieldInfo Field = typeof(DuplicateTableIndexEvidence).GetField("index", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Action<DuplicateTableIndexEvidence, ushort> J = (message, value) => Field.SetValue(message, value);
	}
}
