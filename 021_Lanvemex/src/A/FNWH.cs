using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FNWH.J(message, value) sets message.Counter through its private
	/// setter; DuplicateTableCounterEvidence's constructor calls it with its counter argument, after the message's
	/// values (WNWH.J), as the readable messages of A.cs set their own values there.
	/// </summary>
	internal static class FNWH
	{
		private static readonly PropertyInfo Property = typeof(DuplicateTableCounterEvidence).GetProperty("Counter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		public static void J(DuplicateTableCounterEvidence message, string value)
		{
			Property.SetValue(message, value);
		}
	}
}
