using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: WQHH.J is the setter of IncompatibleYarnCarrierTypesOnTrackEvidence.Track, a delegate that
	/// writes the message's private field track (WQHH.J.Invoke(this, value) is the property's
	/// whole private setter; BIHH.J reads the same field).
	/// </summary>
	internal static class WQHH
	{
		private static readonly FieldInfo Field = typeof(IncompatibleYarnCarrierTypesOnTrackEvidence).GetField("track", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Action<IncompatibleYarnCarrierTypesOnTrackEvidence, int> J = (message, value) => Field.SetValue(message, value);
	}
}
