using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZNWH.J(message, value) sets message.Index through its private
	/// setter; DuplicateTableIndexEvidence's constructor calls it with its index argument, after the message's
	/// values (WNWH.J), as the readable messages of A.cs set their own values there.
	/// </summary>
	internal static class ZNWH
	{
		private static readonly PropertyInfo Property = typeof(DuplicateTableIndexEvidence).GetProperty("Index", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		public static void J(DuplicateTableIndexEvidence message, ushort value)
		{
			Property.SetValue(message, value);
		}
	}
}
