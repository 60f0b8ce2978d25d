using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNWH.J(message, value) sets message.YcTypes through its private
	/// setter; YarnCarrierTypesNotAllowedEvidence's constructor calls it with its yctypes argument, after the message's
	/// values (WNWH.J), as the readable messages of A.cs set their own values there.
	/// </summary>
	internal static class NNWH
	{
		private static readonly PropertyInfo Property = typeof(YarnCarrierTypesNotAllowedEvidence).GetProperty("YcTypes", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		public static void J(YarnCarrierTypesNotAllowedEvidence message, string value)
		{
			Property.SetValue(message, value);
		}
	}
}
