using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ENWH.J(message, value) sets message.Table through its private
	/// setter; DuplicateTableIndexEvidence's constructor calls it with its table argument, after the message's
	/// values (WNWH.J), as the readable messages of A.cs set their own values there.
	/// </summary>
	internal static class ENWH
	{
		private static readonly PropertyInfo Property = typeof(DuplicateTableIndexEvidence).GetProperty("Table", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		public static void J(DuplicateTableIndexEvidence message, string value)
		{
			Property.SetValue(message, value);
		}
	}
}
