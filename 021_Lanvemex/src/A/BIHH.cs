using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: BIHH.J is the getter of IncompatibleYarnCarrierTypesOnTrackEvidence.Track, a delegate that
	/// reads the message's private field track (BIHH.J.Invoke(this) is the property's whole getter;
	/// WQHH.J writes the same field).
	/// </summary>
	internal static class BIHH
	{
		private static readonly FieldInfo Field = typeof(IncompatibleYarnCarrierTypesOnTrackEvidence).GetField("track", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Func<IncompatibleYarnCarrierTypesOnTrackEvidence, int> J = message => (int)Field.GetValue(message);
	}
}
