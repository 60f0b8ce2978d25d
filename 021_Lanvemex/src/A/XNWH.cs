using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XNWH.J(message, value) sets message.Track through its private
	/// setter; IncompatibleYarnCarrierTypesOnTrackEvidence's constructor calls it with its track argument, after the message's
	/// values (WNWH.J), as the readable messages of A.cs set their own values there.
	/// </summary>
	internal static class XNWH
	{
		private static readonly PropertyInfo Property = typeof(IncompatibleYarnCarrierTypesOnTrackEvidence).GetProperty("Track", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		public static void J(IncompatibleYarnCarrierTypesOnTrackEvidence message, int value)
		{
			Property.SetValue(message, value);
		}
	}
}
