using System.Text;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SOJ.J() is new StringBuilder(): CopyDeployment's version keys,
	/// ControlDataKindMap's dump.
	/// </summary>
	internal static class SOJ
	{
		public static StringBuilder J()
		{
			return new StringBuilder();
		}
	}
}
