using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TNWH.J(message, value) sets message.YcTypes through its private
	/// setter; IncompatibleYarnCarrierTypesOnTrackEvidence's constructor calls it with its yctypes argument, after the message's
	/// values (WNWH.J), as the readable messages of A.cs set their own values there.
	/// </summary>
	internal static class TNWH
	{
		private static readonly PropertyInfo Property = typeof(IncompatibleYarnCarrierTypesOnTrackEvidence).GetProperty("YcTypes", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		public static void J(IncompatibleYarnCarrierTypesOnTrackEvidence message, string value)
		{
			Property.SetValue(message, value);
		}
	}
}
