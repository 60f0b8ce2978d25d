using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Field accessor of the obfuscator: HQHH.J is the getter of IncompatibleYarnCarrierTypesOnTrackEvidence.YcTypes, a delegate that
	/// reads the message's private field ycTypes (HQHH.J.Invoke(this) is the property's whole getter;
	/// CQHH.J writes the same field).
	/// </summary>
	internal static class HQHH
	{
		private static readonly FieldInfo Field = typeof(IncompatibleYarnCarrierTypesOnTrackEvidence).GetField("ycTypes", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static readonly Func<IncompatibleYarnCarrierTypesOnTrackEvidence, string> J = message => (string)Field.GetValue(message);
	}
}
